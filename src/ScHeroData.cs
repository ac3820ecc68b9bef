/*
 * Describes one hero card: quality, card-kind flags, name and texts, a skill, images, five army
 * and attribute pairs, a badge, a star group, an exchange price, devour experience, biography
 * details and passive skill strings. Slots 1 to 32 are used except 5. Unlike the bonus groups in
 * ScEquipData, each pair here is two ints and carries no value field.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    /// <summary>
    /// autoDevour takes slot 3 but is declared before expCard in slot 2. Whenever a field is added,
    /// choose its slot from the attribute numbers, not from declaration order.
    /// </summary>
    [Serializable]
    public class ScHeroData : ScData, IScEntityData
    {
        // 184 英雄品质(1.白，2.绿，3.蓝，4.紫，5.橙，6.红)
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int quality;
        // 186 是否兵卡
        [ScTaDataCfg(3, ScParamType.SPT_BOOL)]
        public bool autoDevour;
        // 185 是否经验卡
        [ScTaDataCfg(2, ScParamType.SPT_BOOL)]
        public bool expCard;//1:true 0:false
        // 186 名字
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string nameLabel;
        // 188 英雄传记(无用)
        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string biography;
        // 189 传记链接
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string biourl;
        // 190 英雄描述
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string description;
        // 193 船技
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string skillId;
        // 195 英雄背景图
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string picture;
        // 201 小图标
        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string icon;
        // 202 一属性兵种
        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int additionArmy1;
        // 203 一属性
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int additionAttr1;
        // 204 二属性兵种
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int additionArmy2;
        // 205 二属性
        [ScTaDataCfg(15, ScParamType.SPT_INT)]
        public int additionAttr2;
        // 206 三属性兵种
        [ScTaDataCfg(16, ScParamType.SPT_INT)]
        public int additionArmy3;
        // 207 三属性
        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int additionAttr3;
        // 208 四属性兵种
        [ScTaDataCfg(18, ScParamType.SPT_INT)]
        public int additionArmy4;
        // 209 四属性
        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int additionAttr4;
        // 210 五属性兵种
        [ScTaDataCfg(20, ScParamType.SPT_INT)]
        public int additionArmy5;
        // 211 五属性
        [ScTaDataCfg(21, ScParamType.SPT_INT)]
        public int additionAttr5;
        // 212 徽章
        [ScTaDataCfg(22, ScParamType.SPT_STR)]
        public string badge;
        // 215 星级组，随机的星级
        [ScTaDataCfg(23, ScParamType.SPT_STR)]
        public string starLevel;
        // 216 兑换价格
        [ScTaDataCfg(24, ScParamType.SPT_INT)]
        public int piece;
        // 217 分解后的所获得的英雄经验值
        [ScTaDataCfg(25, ScParamType.SPT_INT)]
        public int devourExp;
        // 249 生卒年：出生
        [ScTaDataCfg(26, ScParamType.SPT_STR)]
        public string born;
        // 249 生卒年：卒
        [ScTaDataCfg(27, ScParamType.SPT_STR)]
        public string death;
        // 250 效忠
        [ScTaDataCfg(28, ScParamType.SPT_STR)]
        public string allegiance;
        // 251 等级：爵位
        [ScTaDataCfg(29, ScParamType.SPT_STR)]
        public string rank;
        // 252 等级：战役
        [ScTaDataCfg(30, ScParamType.SPT_STR)]
        public string battles;
        // 253 领主被动技能
        [ScTaDataCfg(31, ScParamType.SPT_STR)]
        public string passiveskill;
        // 254 领主被动技能(移动端上展示)
        [ScTaDataCfg(32, ScParamType.SPT_STR)]
        public string showpassiveskill;
        /// <summary>
        /// The body is empty, so the AI object and extra arguments are not read.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
