/*
 * Describes one unlockable plot: a player level as an int, plus three strings for the unlock
 * condition, the item cost and the cells the plot covers.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScLandListData : ScData, IScEntityData
    {

        // 210 格子解锁需要的玩家等级
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int needPlayerLevel;
        // 230 格子解锁条件(非格?1:1)
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string unlockCondition;
        // 230 解锁需要消耗的物品
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string needItem;
        // 230 该地块所占格子
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string lands;
        /// <summary>
        /// The body is empty, so the arguments are ignored.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
