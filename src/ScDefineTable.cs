/*
 * Lists configuration tables as ScDCfg entries in one public static array. Each entry pairs a
 * table type, the row type it holds and a resource path. Every entry has the same shape,
 * ScTableData<T> with the same T as the row type, so adding a table means adding one line of that
 * form.
 */
using System;

namespace Bravetec
{
    /// <summary>
    /// 配置表
    /// </summary>
    public class ScDCfg
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public Type SDType;

        /// <summary>
        /// 文件路径，没有后缀名
        /// </summary>
        public string SDPath;

        /// <summary>
        /// table 类型
        /// </summary>
        public Type STType;

        /// <summary>
        /// Takes the table type first and the data type second, the reverse of the field order
        /// above. Both are Type, so swapping them still compiles. For example new
        /// ScDCfg(typeof(ScTableData&lt;GuideInfoData&gt;), typeof(GuideInfoData), "tGuide") sets
        /// STType to ScTableData&lt;GuideInfoData&gt;, SDType to GuideInfoData and SDPath to
        /// "tGuide".
        /// </summary>
        public ScDCfg(Type ttype, Type dtype, string path)
        {
            // STType holds the closed generic ScTableData<T> built for the row type.
            STType = ttype;
            // SDType holds the row type T itself, such as GuideInfoData, whose fields carry
            // ScTaDataCfg column tags.
            SDType = dtype;
            // The path is stored exactly as given, with no check or change.
            SDPath = path;
        }
    }

    /// <summary>
    /// 数据表注册
    /// </summary>
    public class ScDefineTableDataType
    {
        /// <summary>
        /// This field is public, static and not readonly, so the array and its elements can be
        /// replaced at run time. It is filled by a static initializer, and every type named below
        /// must exist for this to compile. Path strings do not always mirror type names:
        /// ScBarrackData uses "tSoldier", ScAssembledData "tWarHall", ScMilitarytActionData
        /// "tAutoMission", ScBonusFuncData "tGlobalFunction", ScFortressData "tFortressRule" and
        /// ScMailCfgData "tMail1". Find a table by its path string.
        /// </summary>
        public static ScDCfg[] TypesCfg = new ScDCfg[]
        {
            //unit
            new ScDCfg(typeof(ScTableData<Unit.ScUnitData>),
                typeof(Unit.ScUnitData), "tUnitInfo"),
            new ScDCfg(typeof(ScTableData<Unit.ScUnitConstructionData>),
                typeof(Unit.ScUnitConstructionData), "tConstruct"),
            new ScDCfg(typeof(ScTableData<Unit.ScUnitDefenseData>),
                typeof(Unit.ScUnitDefenseData), "tDefense"),
            new ScDCfg(typeof(ScTableData<Unit.ScUnitTypeCoefData>),
                typeof(Unit.ScUnitTypeCoefData), "tTypeCoef"),
            //skill
            new ScDCfg(typeof(ScTableData<Skill.ScSkillWeaponData>),
                typeof(Skill.ScSkillWeaponData), "tWeapons"),

            new ScDCfg(typeof(ScTableData<Event.ScDSProduction>),
                typeof(Event.ScDSProduction), "tProduction"),
      
            //AI
            new ScDCfg(typeof(ScTableData<Unit.ScLogicData>),
                typeof(Unit.ScLogicData), "tAIParamCfg"),

            new ScDCfg(typeof(ScTableData<Unit.ScUnitGroupData>),
                typeof(Unit.ScUnitGroupData), "tGroupInfo"),

            new ScDCfg(typeof(ScTableData<ScGlobalData>),
                typeof(ScGlobalData), "tGlobal"),

            new ScDCfg(typeof(ScTableData<ScChapterData>),
                typeof(ScChapterData), "tChapters"),

            new ScDCfg(typeof(ScTableData<ScBattleData>),
                typeof(ScBattleData), "tBattles"),
            new ScDCfg(typeof(ScTableData<ScGodSkillData>),
                typeof(ScGodSkillData), "tGodSkill"),
            new ScDCfg(typeof(ScTableData <Skill.ScSkillExplodeData>),
                typeof(Skill.ScSkillExplodeData), "tExplode"),
            new ScDCfg(typeof(ScTableData<Skill.ScSkillBuffData>),
                typeof(Skill.ScSkillBuffData), "tBuff"),
            new ScDCfg(typeof(ScTableData<ScDropData>),
                typeof(ScDropData), "tDrop"),

            new ScDCfg(typeof(ScTableData<Unit.ScUnitSfxData>),
                typeof(Unit.ScUnitSfxData), "tAudio"),
            new ScDCfg(typeof(ScTableData<Unit.ScUnitSfxCountData>),
                typeof(Unit.ScUnitSfxCountData), "tAudioCount"),
            //新手引导 GuideInfo
            new ScDCfg(typeof(ScTableData<GuideInfoData>),typeof(GuideInfoData), "tGuide"),

            //GuideIngameUi
            new ScDCfg(typeof(ScTableData<GuideIngameUiData>),typeof(GuideIngameUiData), "tGuideIngameUi"),

            //建筑内城核心
            new ScDCfg(typeof(ScTableData<ScBuildingCoreData>),typeof(ScBuildingCoreData), "tCore"),
            new ScDCfg(typeof(ScTableData<ScResourceRuleData>),typeof(ScResourceRuleData), "tResourceRule"),
            new ScDCfg(typeof(ScTableData<ScMonsterRuleData>),typeof(ScMonsterRuleData), "tMonsterRule"),
            new ScDCfg(typeof(ScTableData<ScEliteMonsterRuleData>),typeof(ScEliteMonsterRuleData), "tEliteMonsterRule"),
            new ScDCfg(typeof(ScTableData<ScBasicSurfaceData>), typeof(ScBasicSurfaceData), "tBasicSurface"),
            new ScDCfg(typeof(ScTableData<ScObjectShapeData>), typeof(ScObjectShapeData), "tObjectSharp"),
            new ScDCfg(typeof(ScTableData<ScUnionBadgeColorData>), typeof(ScUnionBadgeColorData), "tUnionBadgeColor"),
            new ScDCfg(typeof(ScTableData<ScUnionBadgeBorderData>), typeof(ScUnionBadgeBorderData), "tUnionBadgeBorder"),
            new ScDCfg(typeof(ScTableData<ScUnionBadgeTotemData>), typeof(ScUnionBadgeTotemData), "tUnionBadgeTotem"),
            new ScDCfg(typeof(ScTableData<ScUnionBuildingData>), typeof(ScUnionBuildingData), "tUnionBuilding"),
            new ScDCfg(typeof(ScTableData<ScActMonsterRule>), typeof(ScActMonsterRule), "tActMonsterRule"),
            new ScDCfg(typeof(ScTableData<ScUnionMonster>), typeof(ScUnionMonster), "tUnionMonster"),
            new ScDCfg(typeof(ScTableData<ScPveMonsterData>), typeof(ScPveMonsterData), "tPVEMonster"),
            new ScDCfg(typeof(ScTableData<ScMapBuildingData>), typeof(ScMapBuildingData), "tMapBuilding"),
            new ScDCfg(typeof(ScTableData<ScStrongholdRuleData>), typeof(ScStrongholdRuleData), "tStrongholdRule"),
            new ScDCfg(typeof(ScTableData<ScFortressData>), typeof(ScFortressData), "tFortressRule"),
            new ScDCfg(typeof(ScTableData <SLGPVP.ScSLGSkillData>), typeof(SLGPVP.ScSLGSkillData), "tSLGSkill"),
            new ScDCfg(typeof(ScTableData <ScUnionOfficialData >), typeof(ScUnionOfficialData), "tUnionOfficial"),
            new ScDCfg(typeof(ScTableData<ScOfficialData>), typeof(ScOfficialData), "tOfficial"),
            new ScDCfg(typeof(ScTableData<ScMilitaryRankData>), typeof(ScMilitaryRankData), "tMilitaryRank"),
          new ScDCfg(typeof(ScTableData<ScMobaBuildingRule>), typeof(ScMobaBuildingRule), "tMobaBuildingRule"),
          new ScDCfg(typeof(ScTableData<ScGuildWarBuildingRule>), typeof(ScGuildWarBuildingRule), "tGuildMobaBuilding"),  
          new ScDCfg(typeof(ScTableData<ScWorldCityData>), typeof(ScWorldCityData), "tWorldCity"),
            //activity
            new ScDCfg(typeof(ScTableData<ScActMonster>), typeof(ScActMonster), "tActivityMonster"),
            new ScDCfg(typeof(ScTableData<ScActivityConditionData>), typeof(ScActivityConditionData), "tActivityCondition"),
            new ScDCfg(typeof(ScTableData<ScActivityNoticeData>), typeof(ScActivityNoticeData), "tActivityNotice"),
            new ScDCfg(typeof(ScTableData<ScActivitySiegeMonsterNumberList>), typeof(ScActivitySiegeMonsterNumberList), "tSiegeMonsterNumberList"),
            new ScDCfg(typeof(ScTableData<ScActivitySiegeMonsterRankReward>), typeof(ScActivitySiegeMonsterRankReward), "tSiegeMonsterRankReward"),
            new ScDCfg(typeof(ScTableData<ScActivitySiegeMonsterReward>), typeof(ScActivitySiegeMonsterReward), "tSiegeMonsterReward"),
            new ScDCfg(typeof(ScTableData<ScActivityStaticsListData>), typeof(ScActivityStaticsListData), "tStatisticsList"),
            new ScDCfg(typeof(ScTableData<ScActivityStaticsRewardData>), typeof(ScActivityStaticsRewardData), "tStatisticsReward"),
            new ScDCfg(typeof(ScTableData<ScActivityStaticsRuleData>), typeof(ScActivityStaticsRuleData), "tStatisticsRule"),
            //building
            new ScDCfg(typeof(ScTableData<ScBuildingData>), typeof(ScBuildingData), "tBuilding"),
            new ScDCfg(typeof(ScTableData<ScBuildingUpdateData>), typeof(ScBuildingUpdateData), "tBuildingUpdate"),
            new ScDCfg(typeof(ScTableData<ScBuildingResourceData>), typeof(ScBuildingResourceData), "tResouce"),
            new ScDCfg(typeof(ScTableData<ScBuildingReviewData>), typeof(ScBuildingReviewData), "tReview"),
            new ScDCfg(typeof(ScTableData<ScLandListData>), typeof(ScLandListData), "tLandList"),
            new ScDCfg(typeof(ScTableData<ScArmouryData>), typeof(ScArmouryData), "tArmoury"),
            new ScDCfg(typeof(ScTableData<ScAssembledData>), typeof(ScAssembledData), "tWarHall"),
            new ScDCfg(typeof(ScTableData<ScBarrackBuildData>), typeof(ScBarrackBuildData), "tBarrack"),
            new ScDCfg(typeof(ScTableData<ScBuildLaboratoryData>), typeof(ScBuildLaboratoryData), "tLaboratory"),
            new ScDCfg(typeof(ScTableData<ScCallUpData>), typeof(ScCallUpData), "tCallUp"),
            new ScDCfg(typeof(ScTableData<ScClinicData>), typeof(ScClinicData), "tClinic"),
            new ScDCfg(typeof(ScTableData<ScEmbassyData>), typeof(ScEmbassyData), "tEmbassy"),
            new ScDCfg(typeof(ScTableData<ScParadeGroundData>), typeof(ScParadeGroundData), "tParadeGround"),
            new ScDCfg(typeof(ScTableData<ScRadarData>), typeof(ScRadarData), "tRadar"),
            new ScDCfg(typeof(ScTableData<ScTradingPostData>), typeof(ScTradingPostData), "tTradingPost"),
            new ScDCfg(typeof(ScTableData<ScWallData>), typeof(ScWallData), "tWall"),
            new ScDCfg(typeof(ScTableData<ScWareData>), typeof(ScWareData), "tWarehouse"),
            //soldier
            new ScDCfg(typeof(ScTableData<ScBarrackData>), typeof(ScBarrackData), "tSoldier"),
            new ScDCfg(typeof(ScTableData<ScPVEAddcoef>), typeof(ScPVEAddcoef), "tAddcoef"),
            new ScDCfg(typeof(ScTableData<ScShowRule>), typeof(ScShowRule), "tShowRule"),
            //hero
            new ScDCfg(typeof(ScTableData<ScHeroData>), typeof(ScHeroData), "tHero"),
            new ScDCfg(typeof(ScTableData<ScHeroExpData>), typeof(ScHeroExpData), "tHeroExp"),
            new ScDCfg(typeof(ScTableData<ScHeroGradeUpData>), typeof(ScHeroGradeUpData), "tHeroGradeUp"),
            new ScDCfg(typeof(ScTableData<ScHeroStarUpData>), typeof(ScHeroStarUpData), "tHeroStarUp"),
            new ScDCfg(typeof(ScTableData<ScBadgeData>), typeof(ScBadgeData), "tBadge"),
            new ScDCfg(typeof(ScTableData<ScCoefRuleData>), typeof(ScCoefRuleData), "tCoefRule"),
            new ScDCfg(typeof(ScTableData<ScFightData>), typeof(ScFightData), "tFight"),
            new ScDCfg(typeof(ScTableData<ScNeedTextData>), typeof(ScNeedTextData), "tNeedText"),
            new ScDCfg(typeof(ScTableData<ScPassiveSkillData>), typeof(ScPassiveSkillData), "tPassiveSkill"),
            new ScDCfg(typeof(ScTableData<ScRulesData>), typeof(ScRulesData), "tRules"),
            //item
            new ScDCfg(typeof(ScTableData<ScItemData>), typeof(ScItemData), "tItem"),
            new ScDCfg(typeof(ScTableData<ScEquipData>), typeof(ScEquipData), "tEquip"),
            new ScDCfg(typeof(ScTableData<ScEquipText>), typeof(ScEquipText), "tEquipText"),
            new ScDCfg(typeof(ScTableData<ScMaterialData>), typeof(ScMaterialData), "tMaterial"),
            new ScDCfg(typeof(ScTableData<ScSlgBuffData>), typeof(ScSlgBuffData), "tSLGBuff"),
            new ScDCfg(typeof(ScTableData<ScSlgBuffListData>), typeof(ScSlgBuffListData), "tBufflist"),
            new ScDCfg(typeof(ScTableData<ScItemExchangeData>), typeof(ScItemExchangeData), "tExchangeItem"),
            new ScDCfg(typeof(ScTableData<ScItemExchangeListData>), typeof(ScItemExchangeListData), "tExchangeItemList"),
            new ScDCfg(typeof(ScTableData<ScDropShowData>), typeof(ScDropShowData), "tDropShow"),
            //global
            new ScDCfg(typeof(ScTableData<ScBonusFuncData>), typeof(ScBonusFuncData), "tGlobalFunction"),
            new ScDCfg(typeof(ScTableData<ScSettingData>), typeof(ScSettingData), "tSetting"),
            new ScDCfg(typeof(ScTableData<ScResourcePriceData>), typeof(ScResourcePriceData), "tResourceprice"),
            new ScDCfg(typeof(ScTableData<ScSpeedUppriceData>), typeof(ScSpeedUppriceData), "tSpeedupprice"),
            new ScDCfg(typeof(ScTableData<ScStaminaPriceData>), typeof(ScStaminaPriceData), "tStaminaprice"),
            new ScDCfg(typeof(ScTableData<ScFunctionData>), typeof(ScFunctionData), "tFunction"),
            new ScDCfg(typeof(ScTableData<ScGmData>), typeof(ScGmData), "tGm"),
            new ScDCfg(typeof(ScTableData<ScLoginData>), typeof(ScLoginData), "tLogin"),
            new ScDCfg(typeof(ScTableData<ScMailCfgData>), typeof(ScMailCfgData), "tMail1"),
            new ScDCfg(typeof(ScTableData<ScPlayerExpData>), typeof(ScPlayerExpData), "tPlayerExp"),
            new ScDCfg(typeof(ScTableData<ScNameData>), typeof(ScNameData), "tName"),
            new ScDCfg(typeof(ScTableData<ScSurNameData>), typeof(ScSurNameData), "tSurname"),
            //chapters, map
            new ScDCfg(typeof(ScTableData<ScStarConditionData>), typeof(ScStarConditionData), "tStarCondition"),
            new ScDCfg(typeof(ScTableData<ScTeamSlotData>), typeof(ScTeamSlotData), "tTeamSlot"),
            new ScDCfg(typeof(ScTableData<ScArtSettingData>), typeof(ScArtSettingData), "tArtSetting"),
            new ScDCfg(typeof(ScTableData<ScSpyPriceData>), typeof(ScSpyPriceData), "tSpyPrice"),
            //mission
            new ScDCfg(typeof(ScTableData<ScMissionData>), typeof(ScMissionData), "tMission"),
            new ScDCfg(typeof(ScTableData<ScMissionTutorialData>), typeof(ScMissionTutorialData), "tMissionTutorial"),
            new ScDCfg(typeof(ScTableData<ScMilitarytActionData>), typeof(ScMilitarytActionData), "tAutoMission"),
            //talent, technology
            new ScDCfg(typeof(ScTableData<ScTalentCategoryData>), typeof(ScTalentCategoryData), "tTalentPointCategory"),
            new ScDCfg(typeof(ScTableData<ScTalentData>), typeof(ScTalentData), "tTalentPointDetail"),
            new ScDCfg(typeof(ScTableData<ScTechnologyCategoryData>), typeof(ScTechnologyCategoryData), "tTechnologyCategory"),
            new ScDCfg(typeof(ScTableData<ScTechnologyDetailData>), typeof(ScTechnologyDetailData), "tTechnologyDetail"),
            //union
            new ScDCfg(typeof(ScTableData<ScUnionGiftExpData>), typeof(ScUnionGiftExpData), "tGiftExp"),
            new ScDCfg(typeof(ScTableData<ScUnionItemData>), typeof(ScUnionItemData), "tUnionItem"),
            new ScDCfg(typeof(ScTableData<ScUnionLanguageData>), typeof(ScUnionLanguageData), "tUnionLanguage"),
            new ScDCfg(typeof(ScTableData<ScUnionLogData>), typeof(ScUnionLogData), "tUnionLog"),
            new ScDCfg(typeof(ScTableData<ScUnionNumData>), typeof(ScUnionNumData), "tUnionNum"),
            new ScDCfg(typeof(ScTableData<ScUnionTechData>), typeof(ScUnionTechData), "tUnionTech"),
            //vip
            new ScDCfg(typeof(ScTableData<ScVipData>), typeof(ScVipData), "tVip"),
            new ScDCfg(typeof(ScTableData<ScVipGiftData>), typeof(ScVipGiftData), "tVipGift"),
            new ScDCfg(typeof(ScTableData<ScVipPrivilege>), typeof(ScVipPrivilege), "tVipPrivilege"),
        };
    }
}
