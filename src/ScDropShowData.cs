/*
 * Describes one shown drop entry: a drop-show id, a content type and content id, a count, and star
 * and level values. All six fields are int, in slots 1 to 6.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScDropShowData : ScData, IScEntityData
    {

        // 1 掉落展示Id
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int dropShowId;
        // 2 内容类型(1.英雄 2.物品)
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int contentType;
        // 3 内容Id
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int contentId;
        // 4 内容数量
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int contentNumber;
        // 5 英雄星级
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int star;
        // 6 英雄等级
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int level;

        /// <summary>
        /// The body is empty, so the arguments have no effect.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
