/*
 * Describes one item type: name, type and subtype, quality and level, description and icon, stack
 * size, a price string, a use flag and two int parameters. It also holds gathering strings, a
 * size, a use mode, display settings and a sum flag. Slots 1 to 22 are used except 2 and 15.
 * Declaration order does not follow the slots: itemlevel takes slot 6 and charLevel slot 7,
 * although both are declared late.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    /// <summary>
    /// canUse, quickUse and showSum are read as SPT_INT, not SPT_BOOL as the flags in
    /// ScBuildingData are, so they can hold values other than 0 and 1.
    /// </summary>
    [Serializable]
    public class ScItemData : ScData, IScEntityData
    {
        // 89 物品名
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string name;
        // 91 类型
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int type;
        // 92 子类型
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int subtype;
           // 93 物品品质
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int quality;
        // 95 描述
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string description;
         // 96 图标
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string icon;
        // 97 堆叠大小
        [ScTaDataCfg(10, ScParamType.SPT_INT)]
        public int pileSize;
        // 98 价格，没有价格不能出售
        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string price;
        // 100 是否可以使用
        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int canUse;
        // 101 参数1
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int param1;
        // 102 参数2
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int param2;
        // 104 采集（资源采集物品需要的相关参数）
        [ScTaDataCfg(16, ScParamType.SPT_STR)]
        public string gather;
        // 105 采集参数2
        [ScTaDataCfg(17, ScParamType.SPT_STR)]
        public string gather2;
        // 106 物品大小
        [ScTaDataCfg(18, ScParamType.SPT_INT)]
        public int itemsize;
        // 109 物品等级
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int itemlevel;
        // 110 使用方式
        [ScTaDataCfg(19, ScParamType.SPT_STR)]
        public string itemuse;
        // 111 显示类型
        [ScTaDataCfg(20, ScParamType.SPT_INT)]
        public int showType;
        // 开启快捷使用
        [ScTaDataCfg(21, ScParamType.SPT_INT)]
        public int quickUse;
        // 后端字段，备用
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int charLevel;
        // 112 计数类道具在背包展示时手动累加
        [ScTaDataCfg(22, ScParamType.SPT_INT)]
        public int showSum;

        /// <summary>
        /// The body is empty, so the AI object and arguments have no effect.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
