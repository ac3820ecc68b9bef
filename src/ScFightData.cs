/*
 * Holds a single int value, coef, in slot 1.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScFightData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int coef;
    }
}
