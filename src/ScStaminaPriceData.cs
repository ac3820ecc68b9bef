/*
 * Holds one int price in slot 1 and implements IScEntityData with an empty method.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScStaminaPriceData : ScData, IScEntityData
    {
        // 1 体力价格 Value
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int price;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
           
        }
    }
}
