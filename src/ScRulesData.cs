/*
 * Holds one rule as star and grade ints, a card count limit and a float experience coefficient, in
 * slots 1 to 4.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScRulesData : ScData
    {
        // 184 英雄兑换规则传0，为全部英卡都可以兑换
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int star;
        // 184 英雄兑换规则传0，为所有阶英雄卡的都可以兑换
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int grade;
        // 186 同类英雄卡充当经验的卡牌上限
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int num;
        // 187 经验系数
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float expCoef;
    }
}
