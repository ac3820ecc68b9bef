/*
 * Holds one exchange offer: an item id, a count, a currency type and a price, all int, in slots 1
 * to 4.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScItemExchangeData : ScData, IScEntityData
    {

        // 230 兑换物品的Id
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int item;
        // 231 兑换数量（数量）
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int number;
        // 232 货币类型
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int moneyType;
        // 233 货币价格
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int price;

        /// <summary>
        /// The body is empty, so nothing is done with the arguments.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
