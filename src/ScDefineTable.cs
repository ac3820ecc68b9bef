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
        /// Arguments go table type, row type, path, which differs from the field order above.
        /// STType should be ScTableData of SDType, as in every entry of TypesCfg.
        /// </summary>
        public ScDCfg(Type ttype, Type dtype, string path)
        {
            STType = ttype;
            SDType = dtype;
            SDPath = path;
        }
    }

    /// <summary>
    /// 数据表注册
    /// </summary>
    public class ScDefineTableDataType
    {
        /// <summary>
        /// Every data table is registered here with one entry. The first type must be ScTableData
        /// of the second. The path is the file name without its extension and must match that name
        /// exactly; for example, GuideInfoData is paired with "tGuide". Adding a table means adding
        /// its row type and one line here. Removing a line leaves that row type with no registered
        /// table.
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
        };
    }
}
