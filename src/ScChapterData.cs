/*
 * Describes one chapter: a type, the ids of the chapters before and after it, the level that opens
 * it, and a sort number. It also holds an icon, a name and texts, a background, a UI prefab path
 * and a reward string. Every slot from 1 to 13 is used, in declaration order.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScChapterData : ScData, IScEntityData
    {
        // 抽象类型，关卡/章节选项
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int type;
        // 抽象类型，关卡/章节选项
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int frontChapterId;
        // 抽象类型，关卡/章节选项
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int backwardChapterId;
        // 开启level，默认开为0
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string openLevelId;
        // UI碎片名
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string stringId;
        // 排序
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int number;
        // Icon，显示主城弓与矛处的样子路经
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string icon;
        // Name
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string nameLabel;
        // description，简介
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string description;
        //  简介
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string content;
        // 章节内大地图的UI的背景
        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string bg;
        // Ui路径/包名
        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string uiPrefab;
        // 章节奖励的物品(废弃的字段了)
        [ScTaDataCfg(13, ScParamType.SPT_STR)]
        public string reward;

        /// <summary>
        /// Implements IScEntityData with an empty body, so the AI object and the arguments are
        /// ignored.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
            
        }
    }
}
