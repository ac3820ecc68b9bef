/*
 * Holds the data for one level of one building: requirements, cost, work cooldown, reward,
 * demolition time, model references and one upgrade-detail entry. Conditions, item lists and
 * prefab names are kept as strings. Ints cover ids, levels and times.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScBuildingUpdateData : ScData, IScEntityData
    {

        // 210 建筑ID
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int buildId;
        // 211 建筑等级
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int buildLevel;
        // 212 升级/使用需要的玩家等级
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int needPlayerLevel;
        // 218 升级条件
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string unlockCondition;
        // 219 升级消耗的物品
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string needItem;
        // 221 工作CD（毫秒）
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int workerCD;
        // 223 升级奖励的物品
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string rewardItem;
        // 224 拆除耗时（秒）
        [ScTaDataCfg(8, ScParamType.SPT_INT)]
        public int demolishTime;
        // 226 建筑表现
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string prefab;
        // 227 建筑升级预览模型
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string upgradePrefab;
        // 281 提升描述
        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string updateDetailDesc;
        // 282 提升属性值
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int updateDetailValue;
        // 283 提升的属性兵种类型
        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string updateDetailArmyType;
        /// <summary>
        /// The four detail fields use slots 11 to 14, but the int value in slot 14 is declared
        /// before the army type in 12 and this attribute type in 13.
        /// </summary>
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int updateDetailAttrType;

        /// <summary>
        /// The body is empty, so the AI object and any extra arguments are not used.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
