/*
 * Holds a single int coefficient, stored in slot 1.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScCoefRuleData : ScData
    {
        // 150 战斗力计算公式
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int coefficient;
    }
}
