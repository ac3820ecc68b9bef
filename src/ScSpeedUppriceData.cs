/*
 * Has the same four fields and slot types as ScResourcePriceData: Type, Min and Max as int, and
 * Price as float.
 */
using System;
namespace Bravetec
{
    public class ScSpeedUppriceData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int Type;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int Min;
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int Max;
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float Price;
    }
}
