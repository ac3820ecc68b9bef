/*
 * Holds four int values in slots 1 to 4, with the same names and layout as ScAssembledData.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScEmbassyData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int labid;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int buildlevel;
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int addpower;
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int armynum;
    }
}
