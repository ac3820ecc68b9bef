/*
 * Each instance describes one row of battle stage configuration. Every public field carries a
 * ScTaDataCfg tag that pairs a column index with a ScParamType, and the row's id comes from ScData
 * under index 0. The types used here are SPT_INT, SPT_STR and SPT_FLOAT, and each has a matching
 * typed RawTable getter in ScTable.GetData. FillAIForAIer exists only to satisfy IScEntityData and
 * does nothing with this data.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScBattleData : ScData, IScEntityData
    {
        /// <summary>
        /// Column indices run from 1 to 35 without gaps and then jump to 39 for actFight, so
        /// indices 36 to 38 are not used by this class.
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int chapterId; // 大关卡编号
        
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string frontId; // 上一关卡

        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int requiredLevel; // 需求等级

        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string stringId; // 标签

        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string scene; // 场景资源

        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string sceneData; // 场景数据

        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string nameLabel; // 关卡名字

        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string desLabel; // 关卡目标

        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string enemyId; // 入侵集

        [ScTaDataCfg(10, ScParamType.SPT_INT)]
        public int starCondition1; // 评星1条件
        
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int starCondition2; // 评星2条件
        
        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int starCondition3; // 评星3条件
        
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int firstDropId; // 首通奖励
        
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int firstShowDropId; // 首通展示
        
        [ScTaDataCfg(15, ScParamType.SPT_INT)]
        public int normalDropId; // 非首通奖励
        
        [ScTaDataCfg(16, ScParamType.SPT_INT)]
        public int normalShowDropId; // 非首通展示
        
        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int fastThroughDropId; // 扫荡奖励
        
        [ScTaDataCfg(18, ScParamType.SPT_INT)]
        public int summonEnergy; // 初始召唤气力
        
        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int summonEnergyRecovery; // 战斗气力恢复速度（/S）
        
        [ScTaDataCfg(20, ScParamType.SPT_INT)]
        public int skillEnergy; // 技能初始气力值
        
        [ScTaDataCfg(21, ScParamType.SPT_FLOAT)]
        public float bulletCoef; // 子弹系数
        
        [ScTaDataCfg(22, ScParamType.SPT_FLOAT)]
        public float energyCoef; // 气力系数
        
        [ScTaDataCfg(23, ScParamType.SPT_INT)]
        public int time; // 战斗时间限制
        
        [ScTaDataCfg(24, ScParamType.SPT_INT)]
        public int population;
        
        [ScTaDataCfg(25, ScParamType.SPT_INT)]
        public float cameraX;
        
        [ScTaDataCfg(26, ScParamType.SPT_INT)]
        public float cameraZ;
        
        [ScTaDataCfg(27, ScParamType.SPT_STR)]
        public string titleCameraAnimation; // 过关分享界面使用的镜头动画
        
        [ScTaDataCfg(28, ScParamType.SPT_STR)]
        public string bgm; // 战斗中的背景音乐
        
        [ScTaDataCfg(29, ScParamType.SPT_INT)]
        public int preBattle; // 战斗开始前剧情
        
        /// <summary>
        /// beginText holds an integer key that its note maps into a message table, not the message
        /// text itself.
        /// </summary>
        [ScTaDataCfg(30, ScParamType.SPT_INT)]
        public int beginText; // 战斗开始提示 showmessage表映射 
        
        [ScTaDataCfg(31, ScParamType.SPT_INT)]
        public int energyCost; // 挑战关卡默认消耗体力
        
        [ScTaDataCfg(32, ScParamType.SPT_STR)]
        public string icon; // 战斗地图图标
        
        /// <summary>
        /// unlock has no note and is read as a string under index 33.
        /// </summary>
        [ScTaDataCfg(33, ScParamType.SPT_STR)]
        public string unlock;
        
        [ScTaDataCfg(34, ScParamType.SPT_INT)]
        public int fight; // 推荐战力
        
        [ScTaDataCfg(35, ScParamType.SPT_INT)]
        public int suppress; // 压制战力
        
        /// <summary>
        /// actFight is tagged like the other columns but sits apart at index 39, past the gap; its
        /// note says it holds the stage's actual strength rather than the configured figure.
        /// </summary>
        [ScTaDataCfg(39, ScParamType.SPT_INT)]
        public int actFight; // 当前关卡实际战力（不是配表中的）

        #region IScEntityData implements

        /// <summary>
        /// The body is empty, so passing this data to an AI agent changes nothing on that agent.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }

        #endregion
    }
}
