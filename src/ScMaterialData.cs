/*
 * Holds one item id and count, with Item in slot 1 and Num in slot 2.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScMaterialData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int Item;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int Num;
    }
}
