/*
 * Keeps every game data table in one dictionary keyed by its row type and answers lookups over
 * those tables. Init fills the dictionary from ScDefineTableDataType.TypesCfg: it creates each
 * table by reflection, loads it from its configured path and registers it, then builds the
 * production set from the ScDSProduction table. Every getter goes through the generic GetTable<T>,
 * which finds the table by typeof(T). A getter then reads one row by key with GetData, scans the
 * Data dictionary for the first row whose fields match, filters rows into a new array, or copies
 * all values into an array. A few helpers compute values instead: cumulative level-up experience,
 * a fractional hero level, a random name, and a reward list parsed from a string.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bravetec;
using Bravetec.Unit;
using Bravetec.SLGPVP;
using Bravetec.Skill;
using Bravetec.Event;

namespace Bravetec
{
    /// <summary>
    /// Init must run before any getter. Most getters call a member on the result of
    /// GetTable&lt;T&gt;() with no null check, so asking for a row type that was never registered
    /// ends in a NullReferenceException rather than a null result.
    /// </summary>
    public class ScTableMgr
    {
        /// <summary>
        /// Null until Init has run; after Init it always refers to the set built by
        /// InitProductionSet.
        /// </summary>
        public ScDProductionSet ProductionSet  { get { return mProductionSet; } }

        /// <summary>
        /// Holds one table per row type, keyed by the SDType from the type configuration. Init adds
        /// entries with Dictionary.Add, so each type may appear only once and Init can run only
        /// once per instance.
        /// </summary>
        private Dictionary<System.Type, ScTable> mTables = new Dictionary<Type, ScTable>();
        /// <summary>
        /// Static, so every ScTableMgr instance shares it, and each call to Init(abl) replaces the
        /// value.
        /// </summary>
        public static AssetbundleLoader assetbundleLoader; 
        private ScDProductionSet mProductionSet = null;

        /// <summary>
        /// Builds an empty manager. mTables stays empty until Init, so any getter called before
        /// then finds no table.
        /// </summary>
        public ScTableMgr() {}

        /// <summary>
        /// Rebuilds the production set from the ScDSProduction rows. It depends on the tables
        /// already being registered, which is why Init calls it only after its loading loop.
        /// </summary>
        void InitProductionSet()
        {
            // The set is created before the table check, so ProductionSet is non-null after Init
            // even when no production table is registered.
            mProductionSet = new ScDProductionSet();

            ScTableData<ScDSProduction> tbl = GetTable<ScDSProduction>();
            // GetTable gives null when ScDSProduction is not registered; the method then leaves
            // the freshly created set empty.
            if (tbl == null)
                return;

            // Rows are passed to RecordPPoint one at a time, in whatever order the dictionary
            // enumerates them.
            foreach (var kvp in tbl.Data)
            {
                mProductionSet.RecordPPoint(kvp.Value);
            }
        }

        /// <summary>
        /// Stores the loader in the shared static field and then loads all tables through the
        /// parameterless Init.
        /// </summary>
        public void Init(AssetbundleLoader abl)
        {
            assetbundleLoader = abl;
            Init();
        }

        /// <summary>
        /// Loads each configured table in TypesCfg order and registers it. It then builds the
        /// production set, which reads one of the tables registered here.
        /// </summary>
        public void Init()
        {
            ScDCfg dcfg = null;
            ScTable tbl = null;

            for (int i = 0; i < ScDefineTableDataType.TypesCfg.Length; ++i)
            {
                dcfg = ScDefineTableDataType.TypesCfg[i];
                // Activator.CreateInstance needs STType to have a public parameterless
                // constructor. The result must also derive from ScTable, or the cast throws
                // InvalidCastException.
                tbl = (ScTable)Activator.CreateInstance(dcfg.STType);
                // The table loads its rows from SDPath before it is registered, so a table that
                // fails to load never reaches mTables.
                tbl.InitTable(dcfg.SDPath);
                // Dictionary.Add throws ArgumentException when SDType is already a key. A
                // duplicate type in TypesCfg, or a second Init on the same instance, stops loading
                // there, and the tables added before that point stay registered.
                mTables.Add(dcfg.SDType, tbl);
            }

            // Must come after the loop, because InitProductionSet reads the ScDSProduction table
            // that the loop registers.
            InitProductionSet();
        }

        /// <summary>
        /// Finds the table registered for row type T. Lookup is by exact type, so a subclass of a
        /// registered row type does not match.
        /// </summary>
        public ScTableData<T> GetTable<T>() where T : ScData
        {
            ScTable t = null;
            // On a miss, TryGetValue leaves t as null.
            mTables.TryGetValue(typeof(T), out t);
            // Casting null gives null, so an unregistered type yields null. A registered table
            // whose runtime type is not ScTableData<T> throws InvalidCastException, so each
            // configured STType must be the ScTableData of its SDType.
            return (ScTableData<T>)t;
        }

        /// <summary>
        /// The enum value is cast to int and used as the row key. The result of GetTable is used
        /// directly, so the global table must be registered.
        /// </summary>
        public ScGlobalData GetGlobalData(ScGlobalDataId id)
        {
            return GetTable<ScGlobalData>().GetData((int)id);
        }

        public ScChapterData GetChapterData(int id)
        {
            return GetTable<ScChapterData>().GetData(id);
        }

        /// <summary>
        /// Returns the table's Data dictionary itself, so callers see every chapter row keyed the
        /// same way GetData looks them up.
        /// </summary>
        public Dictionary<int, ScChapterData> GetChapterTable()
        {
            return GetTable<ScChapterData>().Data;
        }

        public ScBattleData GetBattleData(int id)
        {
            return GetTable<ScBattleData>().GetData(id);
        }

        public Dictionary<int, ScTeamSlotData> GetTeamSlotTable()
        {
            return GetTable<ScTeamSlotData>().Data;
        }

        public ScStarConditionData GetStarConditionData(int id)
        {
            return GetTable<ScStarConditionData>().GetData(id);
        }

        public ScUnitGroupData GetGroupData(int id)
        {
            return GetTable<ScUnitGroupData>().GetData(id);
        }

        public ScUnitData GetUnitData(int id)
        {
            return GetTable<ScUnitData>().GetData(id);
        }

        public ScSkillWeaponData GetWeaponData(int id)
        {
            return GetTable<ScSkillWeaponData>().GetData(id);
        }

        public ScGodSkillData GetGodSkillData(int id)
        {
            return GetTable<ScGodSkillData>().GetData(id);
        }

        /// <summary>
        /// Scans every god-skill row for one whose skillId and level both match and stops at the
        /// first hit. It returns null when nothing matches. If several rows match, which one is
        /// returned depends on the dictionary's enumeration order.
        /// </summary>
        public ScGodSkillData GetGodSkillDataByIdLevel(int skillId, int level)
        {
            ScGodSkillData skillData = null;
            ScTableData<ScGodSkillData> skillGodTable = GetTable<ScGodSkillData>();
            foreach (var kvp in skillGodTable.Data)
            {
                if (kvp.Value.skillId == skillId && kvp.Value.level == level)
                {
                    skillData = kvp.Value;
                    break;
                }
            }

            return skillData;
        }

        public ScDropData GetDropData(int id)
        {
            return GetTable<ScDropData>().GetData(id);
        }

        /// <summary>
        /// Collects every row whose dropShowId equals id, so one id can map to many rows. When
        /// nothing matches it returns an empty array, never null.
        /// </summary>
        public ScDropShowData[] GetDropShowData(int id)
        {
            Dictionary<int, ScDropShowData> showData = GetTable<ScDropShowData>().Data;
            List<ScDropShowData> showList = new List<ScDropShowData>();
            foreach (var kvp in showData)
            {
                if (kvp.Value.dropShowId == id)
                {
                    showList.Add(kvp.Value);
                }
            }

            return showList.ToArray();
        }

        public Dictionary<int, ScDropData> GetDropTable()
        {
            return GetTable<ScDropData>().Data;
        }

        /// <summary>
        /// Unlike the other getters, it checks registration itself and returns null when no SLG
        /// skill table was loaded instead of dereferencing a missing table.
        /// </summary>
        public Dictionary<int, ScSLGSkillData> GetSLGSkillTable()
        {
            ScTable v = null;
            if (mTables.TryGetValue(typeof(ScSLGSkillData), out v))
                return ((ScTableData<ScSLGSkillData>)v).Data;
            return null;
        }

        public ScItemData GetItemData(int id)
        {
            return GetTable<ScItemData>().GetData(id);
        }

        /// <summary>
        /// A row is kept only when both its type and its subtype equal the arguments. The result is
        /// a new array in enumeration order, and it is empty when nothing matches.
        /// </summary>
        public ScItemData[] GetItemDataByType(int iType, int iSubType)
        {
            Dictionary<int, ScItemData> itemData = GetTable<ScItemData>().Data;
            List<ScItemData> itemList = new List<ScItemData>();
            foreach (var kvp in itemData)
            {
                if (kvp.Value.type == iType && kvp.Value.subtype == iSubType)
                    itemList.Add(kvp.Value);
            }

            return itemList.ToArray();
        }

        public ScBuildingData GetBuildingData(int id)
        {
            return GetTable<ScBuildingData>().GetData(id);
        }

        /// <summary>
        /// Copies every building row into a new array sized to Count, so resizing or reordering the
        /// array leaves the table untouched.
        /// </summary>
        public ScBuildingData[] GetAllBuildingData()
        {
            Dictionary<int, ScBuildingData> buildings = GetTable<ScBuildingData>().Data;
            ScBuildingData[] bd = new ScBuildingData[buildings.Count];
            buildings.Values.CopyTo(bd, 0);

            return bd;
        }

        public ScUnitDefenseData GetUnitDefenseData(int defenseId)
        {
            return GetTable<ScUnitDefenseData>().GetData(defenseId);
        }
       // 建筑升级次数 - 回城消耗倍率表
        public ScBuildingUpdateData GetBuildUpdateData(int id)
        {
            // Looks up a row by its table key. The overload below instead finds a row by building
            // id and building level.
            return GetTable<ScBuildingUpdateData>().GetData(id);
        }

        // 建筑升级次数 - 回城消耗倍率表
        public ScBuildingUpdateData GetBuildUpdateData(int buildId, int buildLevel)
        {
            // Returns the first row matching both buildId and buildLevel, and null when there is
            // none.
            ScTableData<ScBuildingUpdateData> data = GetTable<ScBuildingUpdateData>();
            foreach (var kvp in data.Data)
            {
                if (kvp.Value.buildId == buildId && kvp.Value.buildLevel == buildLevel)
                {
                    return kvp.Value;
                }
            }

            return null;
        }

        public ScLandListData GetLandListData(int id)
        {
            return GetTable<ScLandListData>().GetData(id);
        }

        public ScBuildingCoreData GetBuildCoreDataByLevel(int level)
        {
            // Finds the core row by its buildLevel field, not by key. GetBuildCoreData(id) is the
            // key-based lookup, and the two can differ when keys do not equal levels.
            Dictionary<int, ScBuildingCoreData> data = GetTable<ScBuildingCoreData>().Data;
            foreach (var kvp in data)
            {
                if (kvp.Value.buildLevel == level) return kvp.Value;
            }

            return null;
        }

        public ScBuildingCoreData GetBuildCoreData(int id)
        {
            return GetTable<ScBuildingCoreData>().GetData(id);
        }

        public ScBuildingCoreData[] GetAllBuildCoreData()
        {
            // Snapshot of all core rows in enumeration order; not sorted by level.
            Dictionary<int, ScBuildingCoreData> data = GetTable<ScBuildingCoreData>().Data;
            ScBuildingCoreData[] build = new ScBuildingCoreData[data.Count];
            data.Values.CopyTo(build, 0);
            return build;
        }

        public ScBuildingReviewData[] GetBuildReviewData()
        {
            // Copies all review rows into a new array; an empty table gives a zero-length array.
            Dictionary<int, ScBuildingReviewData> data = GetTable<ScBuildingReviewData>().Data;
            ScBuildingReviewData[] review = new ScBuildingReviewData[data.Count];
            data.Values.CopyTo(review, 0);
            return review;
        }

        public GuideInfoData GetGuideInfoData(int id)
        {
            return GetTable<GuideInfoData>().GetData(id);
        }

        //获取资源产量
        public ScBuildingResourceData GetBuildResourceData(int id)
        {
            // Key-based lookup. The methods below search the same table by resource_BId and
            // resource_BLevel instead.
            return GetTable<ScBuildingResourceData>().GetData(id);
        }
        
        //获取资源的所有等级的产量信息
		public ScBuildingResourceData[] GetBuildingResourceInfo(int id)
		{
			// Gathers every row whose resource_BId equals id, which gives all levels of that
			// resource. Rows come in enumeration order, not sorted by level, and the array is
			// empty when the id is unknown.
			List<ScBuildingResourceData> buildingResources = new List<ScBuildingResourceData>();
			ScTableData<ScBuildingResourceData> data = GetTable<ScBuildingResourceData>();
			foreach(var kvp in data.Data)
			{
				if(kvp.Value.resource_BId == id)
				{
					buildingResources.Add(kvp.Value);
				}
			}
			return buildingResources.ToArray();
		}

        /// <summary>
        /// First row matching both the resource id and the level, or null when none does.
        /// </summary>
        public ScBuildingResourceData GetBuildingResourceData(int id, int level)
        {
            ScBuildingResourceData info = null;
            ScTableData<ScBuildingResourceData> data = GetTable<ScBuildingResourceData>();
            foreach (var kvp in data.Data)
            {
                if (kvp.Value.resource_BId == id && kvp.Value.resource_BLevel == level)
                {
                    info = kvp.Value;
                    break;
                }
            }
            
            return info;
        }

        /// <summary>
        /// Same search as GetBuildingResourceData, but it returns only resource_BYield. A missing
        /// row gives 0, which callers cannot tell apart from a row whose yield really is 0.
        /// </summary>
        public int GetBuildingResourceYield(int id, int level)
        {
            int yield = 0;
            ScTableData<ScBuildingResourceData> data = GetTable<ScBuildingResourceData>();
            foreach (var kvp in data.Data)
            {
                if (kvp.Value.resource_BId == id && kvp.Value.resource_BLevel == level)
                {
                    yield = kvp.Value.resource_BYield;
                    break;
                }
            }

            return yield;
        }

        public Dictionary<int, ScGmData> GetGmTable()
        {
            // Returns the GM table's Data dictionary; the other Get...Table methods below do the
            // same for their row types.
            return GetTable<ScGmData>().Data;
        }

        public Dictionary<int, ScBarrackData> GetBarrackTable()
        {
            return GetTable<ScBarrackData>().Data;
        }

        public Dictionary<int, ScSlgBuffListData> GetBuffShowList()
        {
            return GetTable<ScSlgBuffListData>().Data;
        }

        /// <summary>
        /// Linear scan for the row whose SoldierId and Grade both match; null when absent.
        /// </summary>
        public ScBarrackData GetBarrackData(int soldier, int grade)
        {
            Dictionary<int, ScBarrackData> data = GetTable<ScBarrackData>().Data;
            foreach (var kvp in data)
            {
                if (kvp.Value.SoldierId == soldier && kvp.Value.Grade == grade) return kvp.Value;
            }

            return null;
        }

        /// <summary>
        /// Returns the first barrack row whose UnitID matches, for callers that know the unit but
        /// not the soldier and grade.
        /// </summary>
        public ScBarrackData GetBarrackDataByUnitId(int unitId)
        {
            Dictionary<int, ScBarrackData> data = GetTable<ScBarrackData>().Data;
            foreach (var kvp in data)
            {
                if (kvp.Value.UnitID == unitId) return kvp.Value;
            }

            return null;
        }

        public ScUnionLogData GetUnionLogData(int id)
        {
            return GetTable<ScUnionLogData>().GetData(id);
        }

        public ScStaminaPriceData GetStaminaPriceData(int id)
        {
            return GetTable<ScStaminaPriceData>().GetData(id);
        }

        /// <summary>
        /// The number of stamina price rows, taken from the Data dictionary's Count.
        /// </summary>
        public int GetStaminaPriceDataCount()
        {
            return GetTable<ScStaminaPriceData>().Data.Count;
        }

		//----------------------------------
		public Dictionary<int, ScWareData> GetWareDataTable()
		{
			return GetTable<ScWareData>().Data;
		}

        public ScWareData GetWareData(int level)
        {
            // The level is passed straight to GetData as the row key. The wall, call-up, clinic
            // and parade-ground getters below do the same, unlike GetRadarData, which searches by
            // a level field.
            return GetTable<ScWareData>().GetData(level);
        }
		
		//----------------------------------
		public Dictionary<int, ScWallData> GetWallDataTable()
		{
			return GetTable<ScWallData>().Data;
		}
		
		public ScWallData GetWallData(int level)
		{
			return GetTable<ScWallData>().GetData(level);
		}

        //----------------------------------
        public Dictionary<int, ScCallUpData> GetCallUpTable()
        {
            return GetTable<ScCallUpData>().Data;
        }

        public ScCallUpData GetCallUpData(int level)
        {
            return GetTable<ScCallUpData>().GetData(level);
        }

        //----------------------------------
        public Dictionary<int, ScClinicData> GetClinicTable()
        {
            return GetTable<ScClinicData>().Data;
        }

        public ScClinicData GetClinicData(int level)
        {
            return GetTable<ScClinicData>().GetData(level);
        }

		//----------------------------------
		public ScParadeGroundData GetParadeGroundData(int level)
		{
			return GetTable<ScParadeGroundData>().GetData(level);
		}
		
		public Dictionary<int, ScParadeGroundData> GetParadeGroundTable()
		{
			return GetTable<ScParadeGroundData>().Data;
		}
		
		//----------------------------------
		public ScRadarData GetRadarData(int level)
		{
			// Searches the radar rows for the one whose buildLevel equals level rather than using
			// level as a key; null when no row has that level.
			Dictionary<int, ScRadarData> radarTable = GetTable<ScRadarData>().Data;
			foreach(var d in radarTable.Values)
			{
				if(d.buildLevel == level)
				{
					return d;
				}
			}
            return null;
		}

		public Dictionary<int, ScRadarData> GetRadarTable()
		{
			return GetTable<ScRadarData>().Data;
		}

        //----------------------------------
        public Dictionary<int, ScSpeedUppriceData> GetSpeedUppriceTable()
        {
            return GetTable<ScSpeedUppriceData>().Data;
        }

        //----------------------------------
        public Dictionary<int, ScBarrackBuildData> GetBarrackBuildDataTable()
        {
            return GetTable<ScBarrackBuildData>().Data;
        }

        //----------------------------------
        public ScPlayerExpData GetPlayerExpData(int id)
        {
            // Key lookup. GetPlayerExp below instead searches for a row whose id field equals the
            // level.
            return GetTable<ScPlayerExpData>().GetData(id);
        }

        /// <summary>
        /// Scans the experience rows for the one whose id equals level and returns null when there
        /// is none. GetPlayerLvupExp relies on this for every level it crosses.
        /// </summary>
        public ScPlayerExpData GetPlayerExp(int level)
        {
            ScPlayerExpData exp = null;
            ScTableData<ScPlayerExpData> expData = GetTable<ScPlayerExpData>();
            foreach (var kvp in expData.Data)
            {
                if (kvp.Value.id == level)
                {
                    exp = kvp.Value;
                    break;
                }
            }

            return exp;
        }

        /// <summary>
        /// Gives the total experience gained between an old state (level, exp within level) and a
        /// new one. For example, with old 3/40, new 5/10 and playerExp of 100 at level 3 and 150 at
        /// level 4, it returns 100 + 150 + 10 - 40 = 220.
        /// </summary>
        public float GetPlayerLvupExp(int newlv, int newexp, int oldlv, int oldexp)
        {
            // An old level below 1, or a new level below the old one, counts as no gain and
            // returns 0.
            if (oldlv < 1 || newlv < oldlv)
                return 0;

            // With no level change the gain is the plain difference, which is negative if newexp
            // is below oldexp.
            if (newlv == oldlv)
                return newexp - oldexp;

            float fullexp = 0;

            // Adds the full experience of each level left behind: oldlv up to newlv - 1, but not
            // newlv itself.
            for (int i = oldlv; i < newlv; ++i)
            {
                var expdata = GetPlayerExp(i);
                // Every level in that range needs a row; GetPlayerExp returns null for a missing
                // one, and reading playerExp from it throws.
                fullexp += expdata.playerExp;
            }
            
            // Adds progress into the new level and subtracts the progress the old level already
            // had.
            return fullexp + newexp - oldexp;
        }

        //----------------------------------
        public ScHeroData GetHeroData(int id)
        {
            return GetTable<ScHeroData>().GetData(id);
        }

        public Dictionary<int, ScHeroData> GetHeroTable()
        {
            return GetTable<ScHeroData>().Data;
        }

        //----------------------------------
        public ScHeroExpData GetHeroExpData(int id)
        {
            return GetTable<ScHeroExpData>().GetData(id);
        }

        /// <summary>
        /// Takes the row count as the maximum level, which holds only when the table has exactly
        /// one row per level.
        /// </summary>
        public int GetMaxHeroLevel()
        {
            return GetTable<ScHeroExpData>().Data.Count;
        }

        /// <summary>
        /// Turns total hero experience into a level with a fractional part for progress. For
        /// example, with thresholds of 100 at key 1 and 300 at key 2, exp 150 skips key 1 and stops
        /// at key 2. Progress is (150 - 100) / (300 - 100) = 0.25, so the result is 2.25, and exp
        /// 50 gives 1 + 50/100 = 1.5.
        /// </summary>
        public float GetHeroLevelByExp(int exp)
        {
            Dictionary<int, ScHeroExpData> heroExp = GetTable<ScHeroExpData>().Data;
            foreach(var kvp in heroExp)
            {
                // A row qualifies only when exp is still below its threshold. Rows are visited in
                // enumeration order, so the first qualifying row found ends the search.
                if(exp < kvp.Value.exp)
                {
                    int previousExp = 0;
                    ScHeroExpData preExp;
                    // The row at key - 1 gives the previous threshold. The first row has none, so
                    // its range starts at 0.
                    if(heroExp.TryGetValue(kvp.Key - 1 , out preExp))
                    {
                        previousExp = preExp.exp;
                    }
                    
                    // Skips a row whose range starts above exp, so the search continues instead of
                    // returning a negative fraction.
                    if(exp >= previousExp)
                    {
                        // The key plus the share of the range already covered. The float casts
                        // keep the division from truncating to 0.
                        return (kvp.Key) + ((float)(exp-previousExp) / (float)(kvp.Value.exp-previousExp));
                    }
                }
            }
            
            // Reached when exp is at or past every threshold. It reads the row keyed by the row
            // count and returns its id, so keys must run from 1 to Count for this not to throw
            // KeyNotFoundException.
            return heroExp[heroExp.Count].id;
        }

        //----------------------------------
        public ScHeroStarUpData GetHeroStarUpData(int id)
        {
            return GetTable<ScHeroStarUpData>().GetData(id);
        }

        /// <summary>
        /// The first row matching heroId, star and grade all together, or null when none does.
        /// </summary>
        public ScHeroStarUpData GetHeroStarUpDataByHeroIdStarGrade(int heroId, int star, int grade)
        {
            ScHeroStarUpData starUpData= null;
            ScTableData<ScHeroStarUpData> heroStarUpData = GetTable<ScHeroStarUpData>();
            foreach (var kvp in heroStarUpData.Data)
            {
                if (kvp.Value.heroId == heroId && kvp.Value.star == star && kvp.Value.grade == grade )
                {
                    starUpData = kvp.Value;
                    break;
                }
            }

            return starUpData;
        }

        //----------------------------------
        public ScHeroGradeUpData GetHeroGradeUpData(int id)
        {
            return GetTable<ScHeroGradeUpData>().GetData(id);
        }

        /// <summary>
        /// The first row matching both heroId and grade; null when absent.
        /// </summary>
        public ScHeroGradeUpData GetHeroGradeUpDataByHeroIdGrade( int heroId, int grade)
        {
            ScHeroGradeUpData gradeUpData = null;
            ScTableData<ScHeroGradeUpData> heroGradeUpData = GetTable<ScHeroGradeUpData>();
            foreach (var kvp in heroGradeUpData.Data)
            {
                if (kvp.Value.heroId == heroId && kvp.Value.grade == grade)
                {
                    gradeUpData = kvp.Value;
                    break;
                }
            }

            return gradeUpData;
        }

        //----------------------------------
        public ScBadgeData GetBadgeData(int id)
        {
            return GetTable<ScBadgeData>().GetData(id);
        }

        /// <summary>
        /// The first badge row whose badgeId and quality both match, or null.
        /// </summary>
        public ScBadgeData GetBadgeDataByIdQuality( int badgeId, int quality)
        {
            ScBadgeData badgeData = null;
            ScTableData<ScBadgeData> heroBadgeData = GetTable<ScBadgeData>();
            foreach (var kvp in heroBadgeData.Data)
            {
                if (kvp.Value.badgeId == badgeId && kvp.Value.quality == quality)
                {
                    badgeData = kvp.Value;
                    break;
                }
            }

            return badgeData;
        }
        //----------------------------------
        public ScRulesData GetRulesData(int id)
        {
            return GetTable<ScRulesData>().GetData(id);
        }

        /// <summary>
        /// Searches the rules table by star and grade rather than key, returning the first match or
        /// null.
        /// </summary>
        public ScRulesData GetRulesDataByStarGrade(int star, int grade)
        {
            ScRulesData rulesData = null;
            ScTableData<ScRulesData> rulesTable = GetTable<ScRulesData>();
            foreach (var kvp in rulesTable.Data)
            {
                if (kvp.Value.star == star && kvp.Value.grade == grade)
                {
                    rulesData = kvp.Value;
                    break;
                }
            }

            return rulesData;
        }

        //--------------------星级加成文本----------------------
        public ScNeedTextData GetNeedTextData(int id)
        {
            return GetTable<ScNeedTextData>().GetData(id);
        }

        /// <summary>
        /// Finds the first row whose additionArmy and additionAttr both match; null when none.
        /// </summary>
        public ScNeedTextData GetNeedTextDataByAddition(int additionArmy, int additionAttr)
        {
            ScNeedTextData needText = null;
            ScTableData<ScNeedTextData> needTextData = GetTable<ScNeedTextData>();
            foreach (var kvp in needTextData.Data)
            {
                if (kvp.Value.additionArmy == additionArmy && kvp.Value.additionAttr == additionAttr)
                {
                    needText = kvp.Value;
                    break;
                }
            }

            return needText;
        }
        //---------------------兵种克制系数--------------------
        public ScFightData GetFightData(int id)
        {
            return GetTable<ScFightData>().GetData(id);
        }

        public ScCoefRuleData[] GetCoefRuleList()
        {
            // Copies every coefficient rule into a new array in enumeration order.
            Dictionary<int, ScCoefRuleData> data = GetTable<ScCoefRuleData>().Data;
            ScCoefRuleData[] coeflist = new ScCoefRuleData[data.Count];
            data.Values.CopyTo(coeflist, 0);
            return coeflist;
        }


        public Dictionary<int, ScResourcePriceData> GetResourcePriceData()
        {
            return GetTable<ScResourcePriceData>().Data;
        }

        //---------------------科技--------------------
        public Dictionary<int, ScTechnologyDetailData> GetTechDetailTable()
        {
            return GetTable<ScTechnologyDetailData>().Data;
        }

        /// <summary>
        /// The first technology row for the given TechId at the given Level, or null.
        /// </summary>
        public ScTechnologyDetailData GetTechDetailDataByIdLevel(int techId, int level)
        {
            ScTechnologyDetailData techDetailData = null;
            ScTableData<ScTechnologyDetailData> techDetailTable = GetTable<ScTechnologyDetailData>();
            foreach (var kvp in techDetailTable.Data)
            {
                if (kvp.Value.TechId == techId && kvp.Value.Level == level)
                {
                    techDetailData = kvp.Value;
                    break;
                }
            }

            return techDetailData;
        }

        public Dictionary<int, ScTechnologyCategoryData> GetTechCategoryTable()
        {
            return GetTable<ScTechnologyCategoryData>().Data;
        }
        //---------------------研究室--------------------
        public Dictionary<int, ScBuildLaboratoryData> GetBuildLaboratoryTable()
        {
            return GetTable<ScBuildLaboratoryData>().Data;
        }

        //---------------------联盟觉醒 10-5-----------------------
        public ScSlgBuffData GetSlgBuffData(int id)
        {
            return GetTable<ScSlgBuffData>().GetData(id);
        }

        public Dictionary<int, ScSlgBuffData> GetSlgBuffTable()
        {
            return GetTable<ScSlgBuffData>().Data;
        }

        public ScItemExchangeData GetItemExchangeData(int id)
        {
            return GetTable<ScItemExchangeData>().GetData(id);
        }

        public ScUnionMonster GetUnionMonsterData(int id)
        {
            return GetTable<ScUnionMonster>().GetData(id);
        }

        public Dictionary<int, ScUnionMonster> GetUnionMonsterTable()
        {
            return GetTable<ScUnionMonster>().Data;
        }

        public ScPveMonsterData GetPveMonsterData(int id)
        {
            return GetTable<ScPveMonsterData>().GetData(id);
        }
        //----------------------兑换表---------20-5-------------
        public ScItemExchangeData[] GetItemExchangeList()
        {
            Dictionary<int, ScItemExchangeData> exList = GetTable<ScItemExchangeData>().Data;
            ScItemExchangeData[] exData = new ScItemExchangeData[exList.Count];
            // Copies the exchange rows into an array sized to the table's Count.
            exList.Values.CopyTo(exData, 0);

            return exData;
        }
        //--------------兑换表兑换值所对应的道具数量-----053120------
        public ScItemExchangeListData GetItemExchangeListData(int id)
        {
            return GetTable<ScItemExchangeListData>().GetData(id);
        }

        public ScBonusFuncData GetBonusFunction(int id)
        {
            return GetTable<ScBonusFuncData>().GetData(id);
        }

        public Dictionary<int, ScSettingData> GetSettingTable()
        {
            return GetTable<ScSettingData>().Data;
        }
        //-----------新手任务，军事行动--------------
        public ScMissionData GetMissionData(int id)
        {
            return GetTable<ScMissionData>().GetData(id);
        }

        public ScMilitarytActionData GetMilitarytActionData(int id)
        {
            return GetTable<ScMilitarytActionData>().GetData(id);
        }

        public ScMissionTutorialData[] GetMissionTutorialList()
        {
            Dictionary<int, ScMissionTutorialData> tutList = GetTable<ScMissionTutorialData>().Data;
            ScMissionTutorialData[] tutData = new ScMissionTutorialData[tutList.Count];
            // Snapshot of all tutorial mission rows; empty array for an empty table.
            tutList.Values.CopyTo(tutData, 0);

            return tutData;
        }

        //------------VIP-----------------
        public ScVipData[] GetVipDataList()
        {
            Dictionary<int, ScVipData> vipList = GetTable<ScVipData>().Data;
            ScVipData[] vipData = new ScVipData[vipList.Count];
            // The VIP list getters here each copy all rows of their table into a new array.
            vipList.Values.CopyTo(vipData, 0);

            return vipData;
        }

        public ScVipGiftData[] GetVipGiftDataList()
        {
            Dictionary<int, ScVipGiftData> vipGiftList = GetTable<ScVipGiftData>().Data;
            ScVipGiftData[] vipGiftData = new ScVipGiftData[vipGiftList.Count];
            vipGiftList.Values.CopyTo(vipGiftData, 0);

            return vipGiftData;
        }

        public ScVipPrivilege[] GetVipPrivilegeDataList()
        {
            Dictionary<int, ScVipPrivilege> vipPriList = GetTable<ScVipPrivilege>().Data;
            ScVipPrivilege[] vipPriData = new ScVipPrivilege[vipPriList.Count];
            vipPriList.Values.CopyTo(vipPriData, 0);

            return vipPriData;
        }

        //--------------功能开放仲裁用--------------
        public string GetFunctionUnlockText(int id)
        {
            // Reads promptText directly from the row GetData returns, so the id must exist in the
            // function table.
            return GetTable<ScFunctionData>().GetData(id).promptText;
        }

        public int GetFunctionUnlockLevel(int id)
        {
            // Returns the row's needChapter field, under the same condition that the row must
            // exist.
            return GetTable<ScFunctionData>().GetData(id).needChapter;
        }

        //-------------------资源战-------------------
        public ScResourceRuleData GetResourceRuleDataByTypeLevel(int type, int level)
        {
            // The first rule whose type and level both match, or null when none does.
            ScResourceRuleData resourceRule = null;
            ScTableData<ScResourceRuleData> data = GetTable<ScResourceRuleData>();
            foreach(var kvp in data.Data)
            {
                if(kvp.Value.type == type && kvp.Value.level == level)
                {
                    resourceRule = kvp.Value;
                    break;
                }
            }
            return resourceRule;
        }

        public ScResourceRuleData GetResourceRuleData(int id)
        {
            return GetTable<ScResourceRuleData>().GetData(id);
        }

        public ScMonsterRuleData GetMonsterRuleData(int id)
        {
            return GetTable<ScMonsterRuleData>().GetData(id);
        }

        public ScMonsterRuleData[] GetMonsterRuleList()
        {
            Dictionary<int, ScMonsterRuleData> monsterList = GetTable<ScMonsterRuleData>().Data;
            ScMonsterRuleData[] monsterData = new ScMonsterRuleData[monsterList.Count];
            // Copies every monster rule into a new array.
            monsterList.Values.CopyTo(monsterData, 0);
            return monsterData;
        }

        //---------------------野怪buff-------------------
        public ScEliteMonsterRuleData GetEliteMonsterRuleData(int type, int level)
        {
            // Matches on the row's tpye field and on level; the first match is returned, or null.
            Dictionary<int, ScEliteMonsterRuleData> eliteList = GetTable<ScEliteMonsterRuleData>().Data;
            foreach (var kvp in eliteList)
            {
                if (kvp.Value.tpye == type && kvp.Value.level == level)
                    return kvp.Value;
            }
            return null;
        }

        public ScActivityConditionData GetActiveConditionData(int id)
        {
            return GetTable<ScActivityConditionData>().GetData(id);
        }

        //---------------邮件表------------------
        public ScMailCfgData GetMailCfgData(int id)
        {
            return GetTable<ScMailCfgData>().GetData(id);
        }

        public ScBasicSurfaceData GetBasicSurfaceDataByType(int type)
        {
            // Returns the first row with the given type. Other rows of the same type are never
            // reached.
            Dictionary<int, ScBasicSurfaceData> basicList = GetTable<ScBasicSurfaceData>().Data;
            foreach (var kvp in basicList)
            {
                if (kvp.Value.type == type)
                    return kvp.Value;
            }
            return null;
        }
        //--------------美术配置表-------------------
        public ScArtSettingData GetArtSettingData(int id)
        {
            return GetTable<ScArtSettingData>().GetData(id);
        }

        public ScArtSettingData[] GetArtSettingList()
        {
            Dictionary<int, ScArtSettingData> artList = GetTable<ScArtSettingData>().Data;
            ScArtSettingData[] artData = new ScArtSettingData[artList.Count];
            // All art settings as a new array in enumeration order.
            artList.Values.CopyTo(artData, 0);

            return artData;
        }

        public ScObjectShapeData GetObjectShapeData(int id)
        {
            return GetTable<ScObjectShapeData>().GetData(id);
        }

        public ScObjectShapeData[] GetObjectShapeList()
        {
            Dictionary<int, ScObjectShapeData> objList = GetTable<ScObjectShapeData>().Data;
            ScObjectShapeData[] objData = new ScObjectShapeData[objList.Count];
            objList.Values.CopyTo(objData, 0);

            return objData;
        }
        //---------------间谍---------------
        public string GetRandomName()
        {
            // The name starts empty and receives the entry from the name table first and then the
            // entry from the surname table, with no separator between them.
            string Name = "";
            Dictionary<int, ScNameData> Nametable = GetTable<ScNameData>().Data;
            // The keys are copied into a list so a random position can be turned into a real key
            // even when keys are not contiguous.
            List<int> ids = new List<int>(Nametable.Keys);
            System.Random random = new System.Random();
            // Next(n) gives a value from 0 to n - 1. For an empty table n is 0, Next returns 0,
            // and ids[0] throws, so both tables must hold at least one row.
            int id = random.Next(ids.Count);// 随机得到一个ID    
            Name += Nametable[ids[id]].name;

            Dictionary<int, ScSurNameData> SurName = GetTable<ScSurNameData>().Data;
            List<int> sids = new List<int>(SurName.Keys);
            // The same Random instance is reused for the second pick.
            id = random.Next(sids.Count);
            Name += SurName[sids[id]].name;
            return Name;
        }

        /// <summary>
        /// Returns the price string of the first row matching both target and param, or an empty
        /// string when none matches.
        /// </summary>
        public string GetSpyPrice(int target, int param)
        {
            Dictionary<int, ScSpyPriceData> spy = GetTable<ScSpyPriceData>().Data;
            foreach(ScSpyPriceData data in spy.Values)
            {
                if(data.target == target && data.param == param)
                {
                    return data.price;
                }
            }
            return "";
        }

        //-------------------------登录入口显示-------------------------
        public ScLoginData[] GetLoginData(int platform)
        {
            // Gathers every login row whose platformId equals platform into a new array, which is
            // empty when the platform has no rows.
            List<ScLoginData> datalist = new List<ScLoginData>();
            Dictionary<int, ScLoginData> data = GetTable<ScLoginData>().Data;
            foreach (ScLoginData pair in data.Values)
            {
                if (pair.platformId == platform)
                {
                    datalist.Add(pair);
                }
            }
            return datalist.ToArray();
        }

        public ScShowRule GetSoldierShowRule(int id)
        {
            return GetTable<ScShowRule>().GetData(id);
        }

        //-----------------------联盟旗帜------------------------
        public ScUnionBadgeColorData GetUnionBadgeColorData(int id)
        {
            return GetTable<ScUnionBadgeColorData>().GetData(id);
        }

        public ScUnionBadgeColorData[] GetUnionBadgeColorList()
        {
            Dictionary<int, ScUnionBadgeColorData> colorList = GetTable<ScUnionBadgeColorData>().Data;
            ScUnionBadgeColorData[] colorData = new ScUnionBadgeColorData[colorList.Count];
            // Copies all badge colour rows into a new array.
            colorList.Values.CopyTo(colorData, 0);

            return colorData;
        }

        public ScUnionBadgeBorderData GetUnionBadgeBorderData(int id)
        {
            return GetTable<ScUnionBadgeBorderData>().GetData(id);
        }

        public ScUnionBadgeBorderData[] GetUnionBadgeBorderList()
        {
            Dictionary<int, ScUnionBadgeBorderData> borderList = GetTable<ScUnionBadgeBorderData>().Data;
            ScUnionBadgeBorderData[] borderData = new ScUnionBadgeBorderData[borderList.Count];
            // Copies all badge border rows into a new array.
            borderList.Values.CopyTo(borderData, 0);

            return borderData;
        }

        public ScUnionItemData GetUnionItemData(int id)
        {
            return GetTable<ScUnionItemData>().GetData(id);
        }
        //---------------------联盟建筑------------------------
        public ScUnionBuildingData GetUnionBuildingData(int id)
        {
            return GetTable<ScUnionBuildingData>().GetData(id);
        }

        public ScUnionBuildingData[] GetUnionBuildingList()
        {
            Dictionary<int, ScUnionBuildingData> buildList = GetTable<ScUnionBuildingData>().Data;
            ScUnionBuildingData[] buildData = new ScUnionBuildingData[buildList.Count];
            // Snapshot of all union buildings in enumeration order.
            buildList.Values.CopyTo(buildData, 0);
            return buildData;
        }

        public ScUnionBuildingData GetUnionMineByResourceType(int resourceType)
        {
            // Returns the first union building that is of the mine type and produces the given
            // resource type; null when none does.
            Dictionary<int, ScUnionBuildingData> buildList = GetTable<ScUnionBuildingData>().Data;
            foreach (var kvp in buildList)
            {
                if (kvp.Value.type == (int)UnionBuildingType.Mine && kvp.Value.resourceType == resourceType)
                    return kvp.Value;
            }
            return null;
        }
        //---------------------联盟徽章图腾------------------------
        public ScUnionBadgeTotemData GetUnionBadgeTotemData(int id)
        {
            return GetTable<ScUnionBadgeTotemData>().GetData(id);
        }

        public ScUnionBadgeTotemData[] GetUnionBadgeTotemList()
        {
            Dictionary<int, ScUnionBadgeTotemData> totemList = GetTable<ScUnionBadgeTotemData>().Data;
            ScUnionBadgeTotemData[] totemData = new ScUnionBadgeTotemData[totemList.Count];
            // All totem rows as a new array.
            totemList.Values.CopyTo(totemData, 0);
            return totemData;
        }

        //------------------联盟需要人数-----------------
        public int GetUnionNumByType(string type)
        {
            // Compares the string type with == (value equality) and returns num from the first
            // matching row. It returns 0 when nothing matches.
            Dictionary<int, ScUnionNumData> List = GetTable<ScUnionNumData>().Data;
            foreach (var kvp in List)
            {
                if (kvp.Value.type == type)
                    return kvp.Value.num;
            }
            return 0;
        }

        //------------------联盟语言配置-----------------
        public ScUnionLanguageData[] GetUnionLanguageList()
        {
            Dictionary<int, ScUnionLanguageData> langList = GetTable<ScUnionLanguageData>().Data;
            ScUnionLanguageData[] langData = new ScUnionLanguageData[langList.Count];
            // All union language rows as a new array.
            langList.Values.CopyTo(langData, 0);
            return langData;
        }

        public ScUnionLanguageData GetUnionLanguageData(int id)
        {
            return GetTable<ScUnionLanguageData>().GetData(id);
        }

        public ScTradingPostData GetTradingPostData(int level)
        {
            // Searches by buildLevel rather than key and returns null when no row has that level.
            Dictionary<int, ScTradingPostData> data = GetTable<ScTradingPostData>().Data;
            foreach (var tradData in data.Values)
            {
                if (tradData.buildLevel == level)
                {
                    return tradData;
                }
            }
            return null;
        }

        public ScUnionGiftExpData GetUnionGiftExpData(int giftLevel)
        {
            // The gift level is used directly as the row key.
            return GetTable<ScUnionGiftExpData>().GetData(giftLevel);
        }

        public Dictionary<int, ScTradingPostData> GetTradingPostTable()
        {
            return GetTable<ScTradingPostData>().Data;
        }
        
       //------------------------使馆-------------------------
        public Dictionary<int, ScEmbassyData> GetEmbassyTable()
        {
            return GetTable<ScEmbassyData>().Data;
        }
        
        public ScEmbassyData GetEmbassyData(int level)
        {
            // Matches rows on buildlevel; null when no row has that level.
            Dictionary<int, ScEmbassyData> datas = GetTable<ScEmbassyData>().Data;
            foreach (var data in datas.Values)
            {
                if (data.buildlevel == level)
                {
                    return data;
                }
            }
            return null;
        }

        public Dictionary<int, ScAssembledData> GetAssembledTable()
        {
            return GetTable<ScAssembledData>().Data ;
        }

        public ScAssembledData GetAssembledData(int level)
        {
            // Same level search as GetEmbassyData, over the assembled table.
            Dictionary<int, ScAssembledData> datas = GetTable<ScAssembledData>().Data;
            foreach (var data in datas.Values)
            {
                if (data.buildlevel == level)
                {
                    return data;
                }
            }
            return null;
        }
        //------------------------怪物-------------------------
        public ScActMonster GetActMonsterData(ScActMonsterId id)
        {
            // Casts the enum id to int to form the row key.
            return GetTable<ScActMonster>().GetData((int)id);
        }

        public ScActMonsterRule GetActMonsterRuleData(int id)
        {
            return GetTable<ScActMonsterRule>().GetData(id);
        }

        //------------------------------------天赋-----------------------------------

        public Dictionary<int, ScTalentData> GetTalentTable()
        {
            return GetTable<ScTalentData>().Data;
        }

        public ScTalentData GetTalentDataByIdLevel(int techId, int level)
        {
            // The first talent row whose TechId and Level both match, or null.
            ScTalentData talentData = null;
            ScTableData<ScTalentData> talentTable = GetTable<ScTalentData>();
            foreach (var kvp in talentTable.Data)
            {
                if (kvp.Value.TechId == techId && kvp.Value.Level == level)
                {
                    talentData = kvp.Value;
                    break;
                }
            }

            return talentData;
        }

        public Dictionary<int, ScTalentCategoryData> GetTalentCategoryTable()
        {
            return GetTable<ScTalentCategoryData>().Data;
        }
        //---------------------------------------联盟天赋-------------
        public Dictionary<int, ScUnionTechData> GetUnionTechDetailTable()
        {
            return GetTable<ScUnionTechData>().Data;
        }
        //----------------------------------
        public Dictionary<int, ScActivityStaticsRuleData> GetActiveStaticsRule()
        {
            return GetTable<ScActivityStaticsRuleData>().Data;
        }

        public ScActivityStaticsRuleData GetActiveStaticsRuleData(int id)
        {
            return GetTable<ScActivityStaticsRuleData>().GetData(id);
        }

        public Dictionary<int, ScActivityStaticsListData> GetActiveStaticsList()
        {
            return GetTable<ScActivityStaticsListData>().Data;
        }

        public ScActivityStaticsListData GetActivityStaticsListData(int id)
        {
            return GetTable<ScActivityStaticsListData>().GetData(id);
        }

        /// <summary>
        /// Finds a row with the given rewardId whose inclusive [minFight, maxFight] range contains
        /// rewardValue. For a row with min 100 and max 200, values 100 and 200 both match while 201
        /// does not.
        /// </summary>
        public ScActivityStaticsRewardData GetActivityStaticsRewardData(int reward, int rewardValue)
        {
            ScTableData<ScActivityStaticsRewardData> rewardTable = GetTable<ScActivityStaticsRewardData>();
            foreach (var kvp in rewardTable.Data)
            {
                if (kvp.Value.rewardId == reward)
                {
                    // When ranges for one rewardId overlap, the first row in enumeration order
                    // wins.
                    if (rewardValue >= kvp.Value.minFight && rewardValue <= kvp.Value.maxFight)
                        return kvp.Value;
                }
            }

            return null;
        }

        public ScActivityStaticsRewardData GetActivityStaticsRewardDataById(int id)
        {
            return GetTable<ScActivityStaticsRewardData>().GetData(id);
        }

        public ScUnionTechData GetUnionTechDetailDataByIdLevel(int techId, int level)
        {
            // The same TechId and Level scan as GetTechDetailDataByIdLevel, applied to the union
            // tech table.
            ScUnionTechData techDetailData = null;
            ScTableData<ScUnionTechData> techDetailTable = GetTable<ScUnionTechData>();
            foreach (var kvp in techDetailTable.Data)
            {
                if (kvp.Value.TechId == techId && kvp.Value.Level == level)
                {
                    techDetailData = kvp.Value;
                    break;
                }
            }

            return techDetailData;
        }

        //-------------------------装备所需军备库配置--------
        public Dictionary<int, ScEquipData> GetEquipTable()
        {
            return GetTable<ScEquipData>().Data;
        }

        public Dictionary<int, ScMaterialData> GetMaterialTable()
        {
            return GetTable<ScMaterialData>().Data;
        }

        //-------------------------军备库配置--------
        public Dictionary<int, ScArmouryData> GetArmouryData()
        {
            return GetTable<ScArmouryData>().Data;
        }

        //--------------装备强化附加属性文字-----------
        public string GetEquipTextDataByAddition(string additionArmy, int additionAttr)
        {
            // Returns the AdditionText of the first row whose string AdditionArmy and int
            // AdditionAttr both match. It returns an empty string when nothing matches.
            ScTableData<ScEquipText> equipText = GetTable<ScEquipText>();
            foreach (var kvp in equipText.Data)
            {
                if (kvp.Value.AdditionArmy == additionArmy && kvp.Value.AdditionAttr == additionAttr)
                {
                    return kvp.Value.AdditionText;
                }
            }

            return "";
        }
        //---------------PVE的士气和体力加成-----------------
        public float GetPVEMoraleBonusFactor(int id)
        {
            // When GetData yields null, the factor is 1.0, which leaves a multiplied value
            // unchanged.
            ScPVEAddcoef addcoef = GetTable<ScPVEAddcoef>().GetData(id);
            return null == addcoef ? 1.0f : addcoef.MoraleBonusFactor;
        }

        public float GetPVEPhysiqueBonusFactor(int id)
        {
            // Same fallback to 1.0 as the morale factor, but it reads PhysiqueBonusFactor.
            ScPVEAddcoef addcoef = GetTable<ScPVEAddcoef>().GetData(id);
            return null == addcoef ? 1.0f : addcoef.PhysiqueBonusFactor;
        }
        //----------------------------活动公告-------------------------
        public ScActivityNoticeData[] GetActivityNoticeList()
        {
            Dictionary<int, ScActivityNoticeData> noticeList = GetTable<ScActivityNoticeData>().Data;
            ScActivityNoticeData[] notice = new ScActivityNoticeData[noticeList.Count];
            noticeList.Values.CopyTo(notice, 0);
            return notice;
        }

        public Dictionary<int, ScPassiveSkillData> GetPassiveSkillData()
        {
            // Same name as the overload below; this one returns the whole table, the other a
            // single row by key.
            return GetTable<ScPassiveSkillData>().Data;
        }

        public ScPassiveSkillData GetPassiveSkillData(int id)
        {
            return GetTable<ScPassiveSkillData>().GetData(id);
        }
        //-------------怪物攻打（10 - 37）相关---------------
        public ScActivitySiegeMonsterReward[] GetActivitySiegeMonsterReward(int times)
        {
            List<ScActivitySiegeMonsterReward> reward = new List<ScActivitySiegeMonsterReward>();
            // Reads the reward id list for the given times value from the number-list table and
            // splits it on ';'. For example, "11;12" gives the two ids 11 and 12.
            string[] ids = GetTable<ScActivitySiegeMonsterNumberList>().GetData(times).activeReward.Split(new char[]{';'});
            ScTableData<ScActivitySiegeMonsterReward> rewards = GetTable<ScActivitySiegeMonsterReward>();
            for (int i = 0; i < ids.Length; i++)
            {
                // Each piece goes through Int32.Parse, which throws FormatException on an empty or
                // non-numeric piece, so the list must not have a trailing ';'. Rewards keep the
                // order of the string.
                reward.Add(rewards.GetData(System.Int32.Parse(ids[i])));
            }
            return reward.ToArray();
        }

        public ScActivitySiegeMonsterRankReward[] GetActivitySiegeMonsterRankRewardByType(int type)
        {
            List<ScActivitySiegeMonsterRankReward> rankReward = new List<ScActivitySiegeMonsterRankReward>();
            // Collects every rank reward whose rewardType matches into a new array; it is empty
            // when the type is unknown.
            ScTableData<ScActivitySiegeMonsterRankReward> rewards = GetTable<ScActivitySiegeMonsterRankReward>();
            foreach (var kvp in rewards.Data)
            {
                if (kvp.Value.rewardType == type)
                {
                    rankReward.Add(kvp.Value);
                }
            }
            return rankReward.ToArray();
        }
        //------------------据点-------------------
        public ScMapBuildingData GetMapBuildingDataByID(int id)
        {
            return GetTable<ScMapBuildingData>().GetData(id);
        }

        public ScStrongholdRuleData GetStrongholdRuleByID(int id)
        {
            return GetTable<ScStrongholdRuleData>().GetData(id);
        }

        //-------------要塞------------
        public ScFortressData GetFortressRuleByID(int id)
        {
            return GetTable<ScFortressData>().GetData(id);
        }

        //-------------联盟官衔-------------
        public ScUnionOfficialData GetUnionOfficialByID(int id)
        {
            return GetTable<ScUnionOfficialData>().GetData(id);
        }
        //---------------官衔--------------
        public ScOfficialData GetOfficialByID(int id)
        {
            return GetTable<ScOfficialData>().GetData(id);
        }
        //---------------军衔--------------
        public ScMilitaryRankData GetMilitaryRankData(int id)
        {
            return GetTable<ScMilitaryRankData>().GetData(id);
        }

        public ScMobaBuildingRule GetMobaBuildingRuleData(int id)
        {
            return GetTable<ScMobaBuildingRule>().GetData(id);
        }

        public ScGuildWarBuildingRule GetGuildWarBuildingRuleData(int id)
        {
            return GetTable<ScGuildWarBuildingRule>().GetData(id);
        }

        //----------------------------------
        public ScWorldCityData GetWorldCityData(int id)
        {
            // Key lookup like the other single-row getters; the world city table must be
            // registered by Init.
            return GetTable<ScWorldCityData>().GetData(id);
        }
    }
}
