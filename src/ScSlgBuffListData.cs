/*
 * Describes one buff-list entry: a show int, a title, a description, a content string, an exchange
 * int and an icon, in slots 1 to 6 in declaration order.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScSlgBuffListData : ScData, IScEntityData
    {

        // 220 的显示或者隐藏
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int show;
        // 221 标题
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string title;
        // 222 描述
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string description;
        // 223 Buff的效果
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string content;
        // 224 能否行军打断
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int exchange;
        // 225 技能图标
        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string icon;

        /// <summary>
        /// The body is empty, so the arguments have no effect.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
