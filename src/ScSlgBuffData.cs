/*
 * Describes one buff: a kind, timing ints for duration and interval, stacking mode and limit,
 * display strings, a category, a title and a linked item id. No field uses slots 9 or 10, so
 * category starts at slot 11.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    /// <summary>
    /// Implements IScEntityData. The stacking values are stored as raw ints, and nothing in this
    /// class applies them.
    /// </summary>
    [Serializable]
    public class ScSlgBuffData : ScData, IScEntityData
    {

        // 220 1.减sodier的参数 2.减防守时间 3.加collect的参数
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int btype;
        // 221 效果持续时间，单位：ms
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int duration;
        // 222 效果每次作用间距时间（）表示效果立即生效, 单位：ms
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int frequency;
        // 223 效果叠加模式（0，不可叠加 1，覆盖 2，替换 3，标准叠加4，强化叠加5，不可移除叠加6，
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int overlayMode;
        // 224 BUFF类效果叠加最大层数，0视为1层
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int overlayMax;
        // 227 表现
        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string Effect;
        // 230 buff图标
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string icon;
        // 232 Buff效果描述 |摘要
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string description;
        // 250 SLG类别
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int category;
        // 251 标题
        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string title;
        // 252 表现关联物品
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int item;
        
        /// <summary>
        /// The body is empty, so the AI object and arguments are not used.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
