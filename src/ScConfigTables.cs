using System;
using UnityEngine;

namespace Bravetec
{
    /// <summary>
    /// 科技详细数据。
    /// </summary>
    [Serializable]
    public class ScTechnologyDetailData : ScData
    {
        /// <summary>
        /// 科技id。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int TechId;
        /// <summary>
        /// 科技等级。
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int Level;
        /// <summary>
        /// 最大等级。
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int MaxLevel;
        /// <summary>
        /// 类别索引。
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int CategoryId;
        /// <summary>
        /// 科技坐标。
        /// </summary>
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string Coordinate;
        /// <summary>
        /// 科技图标（SpriteAtlasCircle）。
        /// </summary>
        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string Icon;
        /// <summary>
        /// 科技名字（String）。
        /// </summary>
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string Name;
        /// <summary>
        /// 描叙。
        /// </summary>
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string Dese;
        /// <summary>
        /// 太空科技详细数值描叙。
        /// </summary>
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string Detail;
        /// <summary>
        /// 解锁条件（String）。
        /// </summary>
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string UnlockCondition;
        /// <summary>
        /// 升级所需材料（String）。
        /// </summary>
        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string NeedItems;
        /// <summary>
        /// 研究花费时间。
        /// </summary>
        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int CostTime;
        /// <summary>
        /// 适用兵种。
        /// </summary>
        [ScTaDataCfg(13, ScParamType.SPT_STR)]
        public string ArmyType;
        /// <summary>
        /// 加成类型（1:攻击 2:防御 3:行军速度 4:生命。 5:兵营容量， 6:士兵伤害减免， 7：核弹杀伤时伤害， 8：核弹攻击后减伤时间，9 PVE伤害，10 PVP伤害，11 资源产出）
        /// </summary>
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int AttrType;
        /// <summary>
        /// 加成比
        /// </summary>
        [ScTaDataCfg(15, ScParamType.SPT_FLOAT)]
        public float Value;
        /// <summary>
        /// 增加战力。
        /// </summary>
        [ScTaDataCfg(16, ScParamType.SPT_INT)]
        public int AddFight;
        /// <summary>
        /// 战力加成标志
        /// </summary>
        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int Sign;
    }

    /// <summary>
    /// 科技分类
    /// </summary>
    [Serializable]
    public class ScTechnologyCategoryData : ScData
    {
        /// <summary>
        /// 解锁条件（String）。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string UnlockCondition;
        /// <summary>
        /// 科技分类图标（SpriteAtlasCircle）。
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string Icon;
        /// <summary>
        /// 科技分类名字（String）。
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string Name;
        /// <summary>
        /// 未解锁描述（String）。
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string UnlockDes;
    }

    /// <summary>
    /// 实验室数据。
    /// </summary>
    [Serializable]
    public class ScBuildLaboratoryData : ScData
    {
        /// <summary>
        /// 实验室ID（主键）
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int LabId;
        /// <summary>
        /// 建筑等级
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int BuildLevel;
        /// <summary>
        /// 总战力加成
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int AddPower;
        /// <summary>
        /// 科技研究加速比
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float TechAccl;
    }

    /// <summary>
    /// 联盟日志数据
    /// </summary>
    [Serializable]
    public class ScUnionLogData : ScData
    {
        /// <summary>
        /// 日志事件类型。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int logType;
        /// <summary>
        /// 事件状态。
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int logEnable;
        /// <summary>
        /// 日志背景样式。
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string logBg;
        /// <summary>
        /// 日志内容。
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string logContent;
        /// <summary>
        /// 附加表格ID
        /// </summary>
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string logParam;
    }

    /// <summary>
    /// 联盟怪物数据。
    /// </summary>
    public class ScUnionMonster : ScData, IScEntityData
    {
        /// <summary>
        /// 建筑名称（String）。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string name;
        /// <summary>
        /// 建筑屏幕外图标（SpriteAtlasCircle）
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string icon;
        /// <summary>
        /// 建筑基础血量。
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int hp;
        /// <summary>
        /// 建筑min血量
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int minHp;
        /// <summary>
        /// 建筑max血量。
        /// </summary>
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int maxHp;
        /// <summary>
        /// 建筑基础战力。
        /// </summary>
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int fight;
        /// <summary>
        /// 建筑最小战力。
        /// </summary>
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int minFight;
        /// <summary>
        /// 建筑最大战力。
        /// </summary>
        [ScTaDataCfg(8, ScParamType.SPT_INT)]
        public int maxFight;
        /// <summary>
        /// 建筑pve（String）。
        /// </summary>
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string pve;
        /// <summary>
        /// 怪物携带士兵数据(String)。
        /// </summary>
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string soilders;
        /// <summary>
        /// 建筑编队(种类/Level/个数)。
        /// </summary>
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int formation;
        /// <summary>
        /// 闯关奖励。
        /// </summary>
        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int gateRewards;
        /// <summary>
        /// 击杀boss奖励。
        /// </summary>
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int bossRewards;
        /// <summary>
        /// 贡献奖励。
        /// </summary>
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int personRewards;
        /// <summary>
        /// 联盟完成奖励。
        /// </summary>
        [ScTaDataCfg(15, ScParamType.SPT_INT)]
        public int unionRewards;
        /// <summary>
        /// 建筑尺寸。
        /// </summary>
        [ScTaDataCfg(16, ScParamType.SPT_INT)]
        public int mapSize;
        /// <summary>
        /// 建筑详细(SpriteAtlasCircle)。
        /// </summary>
        [ScTaDataCfg(17, ScParamType.SPT_STR)]
        public string picture;
        /// <summary>
        /// 闯关奖励显示。
        /// </summary>
        [ScTaDataCfg(18, ScParamType.SPT_INT)]
        public int gateRewardsShow;
        /// <summary>
        /// 击杀boss奖励显示。
        /// </summary>
        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int bossRewardsShow;
        /// <summary>
        /// 贡献奖励显示。
        /// </summary>
        [ScTaDataCfg(20, ScParamType.SPT_INT)]
        public int personRewardsShow;
        /// <summary>
        /// 联盟完成奖励显示。
        /// </summary>
        [ScTaDataCfg(21, ScParamType.SPT_INT)]
        public int unionRewardsShow;
        /// <summary>
        /// 联盟完成奖励简要显示。
        /// </summary>
        [ScTaDataCfg(22, ScParamType.SPT_INT)]
        public int unionRewardsbrifShow;
        /// <summary>
        /// 副本说明。
        /// </summary>
        [ScTaDataCfg(23, ScParamType.SPT_STR)]
        public string picture2;

        #region IScEntityData 成员

        /// <summary>
        /// Empty body, so any aier and paras, null included, are ignored because nothing here
        /// touches them. It only lets ScUnionMonster rows stand where IScEntityData is expected.
        /// Values such as hp, fight, formation and the reward IDs are not passed to the aier by
        /// this call.
        /// </summary>
        public void FillAIForAIer( ScAIer aier, params object[] paras )
        {
        }

        #endregion
    }

    #region vip 数据配置
    /// <summary>
    /// VIP数据
    /// </summary>
    [Serializable]
    public class ScVipData : ScData, IScEntityData
    {
        /// <summary>
        /// VIP等级
        /// </summary>
        [ScTaDataCfg(0, ScParamType.SPT_INT)]
        public int level;
        /// <summary>
        /// VIP经验
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int exp;

        #region IScEntityData 成员

        /// <summary>
        /// Empty IScEntityData hook, the same as on the other table rows. level and exp are not
        /// copied into aier, and calling it with null arguments changes nothing and cannot throw.
        /// </summary>
        public void FillAIForAIer( ScAIer aier, params object[] paras )
        {
        }

        #endregion
    }

    /// <summary>
    /// VIP礼包
    /// </summary>
    [Serializable]
    public class ScVipGiftData : ScData
    {
        /// <summary>
        /// 礼包描述
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string desc;
    }

    /// <summary>
    /// VIP特权
    /// </summary>
    [Serializable]
    public class ScVipPrivilege : ScData
    {
        /// <summary>
        /// 条件等级
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int level;
        /// <summary>
        /// 特权类型
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int type;
        /// <summary>
        /// 特权参数1
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string param1;
        /// <summary>
        /// 特权参数2
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int param2;
        /// <summary>
        /// 特权参数值
        /// </summary>
        [ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
        public float value;
        /// <summary>
        /// 特权文本
        /// </summary>
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string text;
        /// <summary>
        /// 特权显示值
        /// </summary>
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string showvalue;
    }
    #endregion

    /// <summary>
    /// 城墙数据。
    /// </summary>
    [Serializable]
    public class ScWallData : ScData, IScEntityData
    {
        /// <summary>
        /// 城墙ID(主键)。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int labId;
        /// <summary>
        /// 建筑等级。
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int buildLevel;
        /// <summary>
        /// 总战力加成。
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int addPower;
        /// <summary>
        /// 最大防守数。
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int maxDefNumber;

        #region IScEntityData 成员

        /// <summary>
        /// Empty IScEntityData hook. Wall values such as buildLevel, addPower and maxDefNumber are
        /// never written into aier by this call, and null arguments are simply ignored.
        /// </summary>
        public void FillAIForAIer( ScAIer aier, params object[] paras )
        {
        }

        #endregion
    }

    /// <summary>
    /// 中文名称数据。
    /// </summary>
    [Serializable]
    public class ScNameData : ScData, IScEntityData
    {
        /// <summary>
        /// 名字（String）。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string name;

        #region IScEntityData 成员

        /// <summary>
        /// Empty IScEntityData hook. The name string stays on this row and is not handed to aier,
        /// and null arguments are ignored.
        /// </summary>
        public void FillAIForAIer( ScAIer aier, params object[] paras )
        {
        }

        #endregion
    }

    /// <summary>
    /// 仓库数据。
    /// </summary>
    [Serializable]
    public class ScWareData : ScData, IScEntityData
    {
        /// <summary>
        /// 仓库ID(主键)。
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int labId;
        /// <summary>
        /// 建筑等级。
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int buildLevel;
        /// <summary>
        /// 总战力加成。
        /// </summary>
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int addPower;
        /// <summary>
        /// 食储量。
        /// </summary>
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int pvFood;
        /// <summary>
        /// 铁储量。
        /// </summary>
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int pvIron;
        /// <summary>
        /// 油储量。
        /// </summary>
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int pvOil;
        /// <summary>
        /// 电储量。
        /// </summary>
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int pvElectric;

        #region IScEntityData 成员

        /// <summary>
        /// Empty IScEntityData hook. Storage values pvFood, pvIron, pvOil and pvElectric are not
        /// written into aier here, and null arguments are ignored.
        /// </summary>
        public void FillAIForAIer( ScAIer aier, params object[] paras )
        {
        }

        #endregion


    }
}
