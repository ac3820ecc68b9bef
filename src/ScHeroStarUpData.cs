/*
 * Holds, for one hero at one star and grade, five pairs of a default value and a growth value, all
 * of them floats. Pair N sits in slots 2N+2 and 2N+3, so pair 4 is defaultValue4 in slot 10 and
 * growValue4 in slot 11.
 */
using System;

namespace Bravetec
{
    /// <summary>
    /// Slots 1 to 3 hold the int keys heroId, star and grade. The class only stores the pairs and
    /// does no calculation with them.
    /// </summary>
    [Serializable]
    public class ScHeroStarUpData : ScData
    {
        // 184 英雄id
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int heroId;
        // 184 星级组
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int star;
        // 239 英雄升阶
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int grade;
        // 240 默认值1
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float defaultValue1;
        // 241 成长系数1
        [ScTaDataCfg(5, ScParamType.SPT_FLOAT)]
        public float growValue1;
        // 242 默认值2
        [ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
        public float defaultValue2;
        // 243 成长系数2
        [ScTaDataCfg(7, ScParamType.SPT_FLOAT)]
        public float growValue2;
        // 244 默认值3
        [ScTaDataCfg(8, ScParamType.SPT_FLOAT)]
        public float defaultValue3;
        // 245 成长系数3
        [ScTaDataCfg(9, ScParamType.SPT_FLOAT)]
        public float growValue3;
        // 246 默认值4
        [ScTaDataCfg(10, ScParamType.SPT_FLOAT)]
        public float defaultValue4;
        // 247 成长系数4
        [ScTaDataCfg(11, ScParamType.SPT_FLOAT)]
        public float growValue4;
        // 248 默认值5
        [ScTaDataCfg(12, ScParamType.SPT_FLOAT)]
        public float defaultValue5;
        // 249 成长系数5
        [ScTaDataCfg(13, ScParamType.SPT_FLOAT)]
        public float growValue5;
    }
}
