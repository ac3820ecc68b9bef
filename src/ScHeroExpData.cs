/*
 * Holds two int values: exp in slot 1 and levelExp in slot 2.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScHeroExpData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int exp;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int levelExp;
    }
}
