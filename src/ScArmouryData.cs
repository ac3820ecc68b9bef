/*
 * Holds one armoury record as six public fields. Each field carries a ScTaDataCfg attribute that
 * pairs a slot number, 1 to 6, with whether the value is read as int or string.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScArmouryData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int LabId;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int BuildLevel;
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int AddPower;
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int SpeedUp;
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string JewelryPos;
        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string Text;
    }
}
