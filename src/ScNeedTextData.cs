/*
 * Holds the locked and unlocked texts for one army and attribute pairing. The two ints are in
 * slots 1 and 2, and the two strings are in slots 3 and 4.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScNeedTextData : ScData
    {
        // 属性兵种
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int additionArmy;
        // 属性
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int additionAttr;
        // 未激活描述
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string lockedText;
        // 激活描述
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string unlockedText;
    }
}
