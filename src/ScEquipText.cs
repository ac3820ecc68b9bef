/*
 * Holds text for one pairing of an army string and an attribute int, in slots 1 to 3. No
 * [Serializable] attribute is applied.
 */
using UnityEngine;

namespace Bravetec
{
    public class ScEquipText : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string AdditionArmy;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int AdditionAttr;
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string AdditionText;
    }
}
