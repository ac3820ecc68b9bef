/*
 * Holds one price band: a type, Min and Max bounds, and a float price. Unlike most of its
 * siblings, it carries no [Serializable] attribute.
 */
using System;
namespace Bravetec
{
    public class ScResourcePriceData : ScData
    {
        // 184 类型
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int Type;
        // 185 小值【闭区间】
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int Min;
        // 186 大值【开区间】
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int Max;
        // 187 获得不同数值的资源所需价格
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float Price;
    }
}
