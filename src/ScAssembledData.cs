/*
 * Holds one record of four int fields in slots 1 to 4, with exactly the same names and layout as
 * ScEmbassyData.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScAssembledData : ScData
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
