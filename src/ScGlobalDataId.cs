namespace Bravetec
{
    //这里Id值为global表中的Param字段，因此诸如MaxHeroStar的参数这里就不必声明
    //因为已经可以通过global表直接拿到。
    public enum ScGlobalDataId
    {
        /// <summary>
        /// Each value is a Param key, not a position. Changing one reads a different row. The keys
        /// have gaps, with 1 and 8 absent, and C# would accept a duplicate value silently, aliasing
        /// two names.
        /// </summary>
        SkillSlowMotionRatio = 2,
        /// <summary>
        /// 技能慢动作持续时间
        /// </summary>
        SkillSlowMotionDuration = 3,

        #region 火线参数

        /// <summary>
        /// 火线向后偏移
        /// </summary>
        FireLineOffset = 4,
        /// <summary>
        /// 火线收缩速度(为了保持某种统一这个改为百分比)
        /// </summary>
        FireLineRetractSpeed = 5,
        /// <summary>
        /// 固定伤害时用的防御加成，防止0防
        /// </summary>
        DefenseFactor = 6,
        GodSkillGroupCooldown = 7,
        /// <summary>
        /// Camera keys 9 to 12 sit inside the fire line group. 8 has no member.
        /// </summary>
        MaxCameraAheadOfFireLine = 9,
        CameraFollowFireLineDelay = 10,
        TriggerCameraFollowFireLineOffset = 11,
        CameraFollowFireLineOffset = 12,
        /// <summary>
        /// 火线收缩加速度
        /// </summary>
        FireLineRetractAcceleration = 13,
        /// <summary>
        /// 火区半径
        /// </summary>
        FireAreaRadius = 14,

        #endregion

        /// <summary>
        /// From here the source order does not follow the key order. 23 and 26 are declared much
        /// further down.
        /// </summary>
        TipsTotalNum = 15,
        EachBuyEnergyAmount = 16,
        HeroAdditionBaseList = 17,
        HeroExpDiscountFactor = 18,
        PlayerExpItems = 19,
        RequestArmyCost = 20,
        /// <summary>
        /// This key is in the 100000 range among low keys. Lookups use only the number, so its
        /// place in the list has no effect.
        /// </summary>
        PlayerMaxLevel = 100010,
        RequestChatRat = 21,
        ChatUnlock = 22,
        TechFree = 24,
        PveArmyPowerFactor = 25,

        #region 战斗效果

        /// <summary>
        /// 额外伤害比率
        /// </summary>
        ExtralAttackForce = 50,
        /// <summary>
        /// 辅助比例
        /// </summary>
        AssistForce = 51,
        /// <summary>
        /// 克制比例
        /// </summary>
        RestraintForce = 52,
        /// <summary>
        /// 被克制比例
        /// </summary>
        WeakForce = 53,
        /// <summary>
        /// 防御比例
        /// </summary>
        DefenseForce = 54,
        /// <summary>
        /// 暴击概率
        /// </summary>
        CriticalChance = 55,
        /// <summary>
        /// 暴击倍率
        /// </summary>
        CriticalFactor = 56,
        /// <summary>
        /// 格挡概率
        /// </summary>
        BlockChance = 57,
        /// <summary>
        /// 格挡比例
        /// </summary>
        BlockFactor = 58,
        /// <summary>
        /// 克制取值（胜利方减少回合）
        /// </summary>
        WinLoseRoundCount = 59,
        /// <summary>
        /// 胜利方回复加成
        /// </summary>
        WinRevertPercent = 60,
        /// <summary>
        /// 失败方回复加成
        /// </summary>
        LoseRevertPercent = 61,
        /// <summary>
        /// 1号属性克制属性
        /// </summary>
        RestraintRelation1 = 62,
        /// <summary>
        /// 2号属性克制属性
        /// </summary>
        RestraintRelation2 = 63,
        /// <summary>
        /// 3号属性克制属性
        /// </summary>
        RestraintRelation3 = 64,
        /// <summary>
        /// 4号属性克制属性
        /// </summary>
        RestraintRelation4 = 65,
        /// <summary>
        /// 5号属性克制属性
        /// </summary>
        RestraintRelation5 = 66,
        /// <summary>
        /// 6号属性克制属性
        /// </summary>
        RestraintRelation6 = 67,
        /// <summary>
        /// 反击几率
        /// </summary>
        ExtralAttack = 68,
        /// <summary>
        /// 遣返玩家等级
        /// </summary>
        ReturnLevel = 69,
        /// <summary>
        /// SLG战斗 时间间隔
        /// </summary>
        SLGPVPAttackTime = 70,
        /// <summary>
        /// 回合等待时间
        /// </summary>
        SLGPVPAttackRoundWaitTime = 71,
        //返回时间
        SLGPVPMoveAnimTime = 72,
        /// <summary>
        /// The battle effect block ends at 73. 74 follows, and 75 to 79 have no member.
        /// </summary>
        SLGPVPBattleEndWaitTime = 73,
        #endregion

        /// <summary>
        /// PVP前置关卡Id
        /// </summary>
        UnlockUnionMissionId = 74,

        PVPBatatleFightRange = 80,
        NoticeMoveSpeed = 81,
        /// <summary>
        /// The suffixes 6 and 14 belong to the names. The keys are 91 and 92.
        /// </summary>
        MagicHurtFactor6 = 91,
        MagicHurtFactor14 = 92,
        PveMonsterHpCoef = 93,
        PveMonsterAttackCoef = 94,

        #region 世界地图

        /// <summary>
        /// 怪物重生间隔
        /// </summary>
        WorldMapMonsterRebirthInterval = 100024,
        /// <summary>
        /// 场景能量上限
        /// </summary>
        WorldMapMaxSceneEnergy = 100026,
        /// <summary>
        /// 消灭怪物获取区域的能量
        /// </summary>
        WorldMapMonsterOnceEnergy = 100028,
        /// <summary>
        /// 路程系数
        /// </summary>
        WorldMapDistanceFactor = 100030,
        /// <summary>
        /// 采集基础速度
        /// </summary>
        TradeBaseSpeed = 100032,
        /// <summary>
        /// 基础负重
        /// </summary>
        BaseSoliderNum = 100033,
        /// <summary>
        /// 击败敌人时间系数
        /// </summary>
        OccupyEnemyTimeFactor = 100035,
        /// <summary>
        /// 占领最短时间
        /// </summary>
        OccupyMinTime = 100036,
        /// <summary>
        /// 占领最长时间
        /// </summary>
        OccupyMaxTime = 100037,
        /// <summary>
        /// 占领时间系数
        /// </summary>
        OccupyTimeFactor = 100038,
        /// <summary>
        /// 远征最低等级
        /// </summary>
        MassMinLevel = 100039,
        /// <summary>
        /// 刷新军情时间（分钟）
        /// </summary>
        MilitaryRefrushTime = 100040,
        /// <summary>
        /// 免费刷新次数
        /// </summary>
        MilitaryRefrushCount1 = 100041,
        /// <summary>
        /// 付费刷新次数
        /// </summary>
        MilitaryRefrushCount2 = 100042,
        /// <summary>
        /// 刷新消耗
        /// </summary>
        MilitaryRefrushCost1 = 100044,
        /// <summary>
        /// 付费刷新消耗
        /// </summary>
        MilitaryRefrushCost2 = 100045,
        /// <summary>
        /// 触发新手期保护最低等级
        /// </summary>
        NewbieShieldLevel = 100043,
        /// <summary>
        /// 新手保护光环唯一ID
        /// </summary>
        NewbieShieldId = 100046,
        /// <summary>
        /// 控制区减速
        /// </summary>
        RestrictAreaSpeedFactor = 100047,
        /// <summary>
        /// It is declared between 100047 and 100066. 100048 and 100049 have no member.
        /// </summary>
        BaseDefenceMaxNum = 100050,
        /// <summary>
        /// 奖励领取间隔
        /// </summary>
        TrainFieldRewardInterval = 100066,
        /// <summary>
        /// 天赋页面开放等级
        /// </summary>
        TalentPageOpenLevel = 100069,
        /// <summary>
        /// 基础资源保护上限
        /// </summary>
        ResourceBaseCapacity = 100070,
        /// <summary>
        /// 发送联盟邀请费用
        /// </summary>
        UnionInvitationCost = 100077,
        /// <summary>
        /// 土匪持续活动时间
        /// </summary>
        RebelArmyAttackDuration = 100078,
        /// <summary>
        /// 土匪消失到刷新的间隔
        /// </summary>
        RebelArmyAttackCD = 100082,
        /// <summary>
        /// 土匪堡垒预警提前时间
        /// </summary>
        RebelArmyFortressWarningTime = 100096,
        /// <summary>
        /// 土匪堡垒战斗持续时间
        /// </summary>
        RebelArmyFortressBattleTime = 100097,
        /// <summary>
        /// 土匪堡垒占领时间
        /// </summary>
        RebelArmyFortressCaptureTime = 100098,
        /// <summary>
        /// 搬家费用
        /// </summary>
        BuildFree = 23,
        /// <summary>
        /// 世界地图城堡默认皮肤
        /// </summary>
        DefaultHomeSkin = 100232,
        /// <summary>
        /// 世界地图兵营默认皮肤
        /// </summary>
        WorldMapBarrackPicture = 26,
        /// <summary>
        /// 集结时间（）开始
        /// </summary>
        AssembledTimeLevel = 90,
        #endregion

        /// <summary>
        /// 99 falls between keys 98 and 100, which are declared elsewhere in this enum.
        /// </summary>
        IngroResBar = 99,

    /// <summary>
    /// Region markers only group lines in the editor and never change the values.
    /// </summary>
    MilitarySchoolPreviewHigh = 100,
    MilitarySchoolPreviewNormal = 101,

    #region 服务器单机模式
    /// <summary>
    /// 语言限制
    /// </summary>
    OnLimitsLanguage = 200,
    /// <summary>
    /// 后台重登录间隔时间
    /// </summary>
    ReloginOnBackground = 203,

    /// <summary>
    /// 发生异常是否重登录
    /// </summary>
    EnableExceptionReturnLogin = 205,
        /// <summary>
        /// 崩溃收集ID
        /// </summary>
        BuglyConfigId =206,
    #endregion

    /// <summary>
    /// 充值活动开始时间
    /// </summary>
    PayActivity = 97,
    /// <summary>
    /// Pairs with PayActivity at 97. Keys 97 to 104 are spread over three groups in source order.
    /// </summary>
    PayFirstShow = 98,

    #region 叛军出没参数

    /// <summary>
    /// 刷新倍率
    /// </summary>
    RebelSurroundPos=102 ,

    /// <summary>
    /// 刷新点
    /// </summary>
    RebelSurroundCenter = 103,

    /// <summary>
    /// 怪物id
    /// </summary>
    RebelSurroundMonster = 104,
    #endregion

	}

    /// <summary>
    /// Explicit keys start at 1 and 6 has no member, so default 0 matches none.
    /// </summary>
    public enum ScActMonsterId
    {
        ActMonsterFleeTime = 1,
        ActMonsterSearchSta = 2,
        ActMonsterActSta = 3,
        ActMonsterActFriend = 4,
        ActMonsterMassSta = 5,
        ActMonsterHeadIcon = 7,
    }
}
