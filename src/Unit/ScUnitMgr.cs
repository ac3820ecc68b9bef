/*
 * Keeps the battle's units and buildings in one list and drives their per-frame update.
 * GenerateUnit and CreateEntity append a unit and queue an add command in a shared create/destroy
 * message, and RUpdate walks the list: it updates live units, removes destroyed ones and renumbers
 * each unit's UID to its list index. On even Unity frames RUpdate also moves team 1's fire line
 * points and sweeps the point-fire targets. Fire line points advance toward units that pass them
 * and otherwise retract toward their defaults. The static CreateHandle and DeleteHandle delegates
 * feed a per-team unit lookup that point-fire buffs use. Initialize must run before Start and any
 * creation, because Start reads level lines and global table values through the root.
 */
using Bravetec.Skill;
using Bravetec.Util;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Pathfinding;

namespace Bravetec.Unit
{
    public class ScUnitMgr : IScRootRegister, IScEntityMgr
    {
        /// <summary>
        /// Instance callbacks raised by OnUnitHurt and OnUnitArrived; Clear sets both to null.
        /// </summary>
        public ScUnitMgr.UnitHurtCallback onUnitHurt;
        public ScUnitMgr.UnitArrivedCallback onUnitArrived;
        /// <summary>
        /// Master list of units. After UpdateUnits runs, each live unit's UID equals its index
        /// here, and null slots are removed during that pass.
        /// </summary>
        private List<ScUnit> mUnits = new List<ScUnit>();
        private List<ScUnit> mDeleteUnits = new List<ScUnit>();
        private List<ScUnit> mTmpAddUnits = new List<ScUnit>();
        private ScUnit _tmp_unit;
        private ScTableData<ScUnitData> mUnitTableData = null;
        private ScTableData<ScUnitDefenseData> mBuildTableData = null;
        private ScRoot mRoot;
        /// <summary>
        /// Accumulates add and destroy commands between ClearMsg calls and is handed to
        /// Sc2Cs.Collect at the end of every RUpdate.
        /// </summary>
        private ScCreateUnitMsg mSer2CliMsg = new ScCreateUnitMsg();
        private ScUnitFilter mFliter = null;
        /// <summary>
        /// Per-tag count of units removed through _DestroyEntity, read by IsTagedUnitDead.
        /// </summary>
        private Dictionary<string, int> mTagDeleteUnit = new Dictionary<string, int>();
        /// <summary>
        /// -1 means no team is ignored; SetInvincible is the only writer shown.
        /// </summary>
        public int IgnoreFilterTeamID = -1;
        public static int MaxTeam2UnitCount = 25;
        private ScCollectorMgr mCollectorMgr;
        /// <summary>
        /// Counts team 2 non-building units: incremented on creation, decremented (clamped at zero)
        /// in _DestroyEntity.
        /// </summary>
        private int mTeam2Count;
        /// <summary>
        /// These four delegates are static, so they are shared with every other holder of them.
        /// Clear resets all of them to null.
        /// </summary>
        public static ScUnitMgr.PlayerCreateUnitCallBack PlayerCreateHandle = null;
        public static ScUnitMgr.CreateUnitCallBack CreateHandle = null;
        public static ScUnitMgr.DeleteUnitCallBack DeleteHandle = null;
        public static ScUnitMgr.PlayerCreateGroupCallback PlayerCreateGroupHandle = null;
        /// <summary>
        /// Two-slot arrays: index 0 is team 1's side and index 1 is team 2's. Start fills both base
        /// points and attack directions, but only index 0 of the fire point, distance and move
        /// direction arrays.
        /// </summary>
        private Vector2[] mBasePoints = new Vector2[2];
        private Vector2[] mAttackDirections = new Vector2[2];
        private Vector2[] mDefaultFirePoints = new Vector2[2];
        private Vector2[] mCurrentFirePoints = new Vector2[2];
        private Vector2[] mCurrentMinFirePoints = new Vector2[2];
        private float[] mMaxFireLineDistances = new float[2];
        /// <summary>
        /// Distance of the current fire point from its default, recomputed at the start of each
        /// half update.
        /// </summary>
        private float currentFirePointDis;
        private Vector2 mMinDefaultFirePoint;
        private float currentMinFirePointDis;
        /// <summary>
        /// Smallest projected distance past mMinDefaultFirePoint among team 1 fire-creating units
        /// in the current half update; RUpdate resets it to -1.
        /// </summary>
        private float currentMinFPLate;
        /// <summary>
        /// Extra distance added to a unit's projection when pushing the fire line forward.
        /// </summary>
        private float mFireLineOffset;
        private float mFireLineRetractDefaultSpeed;
        private float mFireLineRetractSpeed;
        private float mFireLineRetractAcceleration;
        /// <summary>
        /// 1 while a unit has pushed the fire line forward, -1 while it retracts, 0 when it rests
        /// at the default.
        /// </summary>
        private int[] mFireLineMoveDirections = new int[2];
        /// <summary>
        /// Population totals for team 1 and team 2, zeroed and recounted every RUpdate.
        /// </summary>
        private int[] mCurrentPopulations = new int[2];
        /// <summary>
        /// Negative means not yet parsed; see DefenseFactor.
        /// </summary>
        private float mDefenseFactor = -1f;
        /// <summary>
        /// Slot 0 is team 1, slot 1 is team 2, and slot 2 is shared by every other team; see
        /// GetCoef.
        /// </summary>
        private ScUnitDefenseCoef[] mCoefs = new ScUnitDefenseCoef[3];
        /// <summary>
        /// Cap on how many enemy searches may complete in one UpdateUnits pass.
        /// </summary>
        public static readonly int MaxSearchEnemy = 5;
        /// <summary>
        /// Searches completed so far in the current UpdateUnits pass.
        /// </summary>
        private int mSearchMaxCount = 0;
        /// <summary>
        /// Round-robin cursor: the next pass flags units whose UID is at or after this unit's UID,
        /// so searches resume where the last pass stopped.
        /// </summary>
        private ScUnit mNextSearchEnemyUnit = null;
        private bool mEnableHalfUpdate = false;
        /// <summary>
        /// Sum of dt since the last half update; zeroed after each half update.
        /// </summary>
        private Fixedpoint.fInt mHalfDeltaTime = (Fixedpoint.fInt)(0);
        /// <summary>
        /// Parallel lists: the team key at index i owns the unit list at mUnitTeamRefs[i]. Keys are
        /// team IDs modulo 10.
        /// </summary>
        private List<int> mUnitTeamIndexs = new List<int>();
        private List<List<ScUnit>> mUnitTeamRefs = new List<List<ScUnit>>();
        /// <summary>
        /// Point-fire state: the targets, whether the state is active, and whether targets were
        /// added so the sweep must run.
        /// </summary>
        private List<ScUnit> mPointFireTargets = new List<ScUnit>();
        private bool mEnterPointFireState = false;
        private bool mNeedUpdatePointFireState = false;
        /// <summary>
        /// Buff type returned by the last CreateBuff in StartPointFireState, and the team it was
        /// applied to; -1 means none.
        /// </summary>
        private int mNeedClearBuffType = -1;
        private int mSoureTeamId = -1;
        /// <summary>
        /// Raised by GenerateUnit and CreateEntity after the unit is initialised and tagged, before
        /// its add command is queued.
        /// </summary>
        public delegate void CreateUnitCallBack(ScUnit unit, string tag);

        /// <summary>
        /// Raised by _DestroyEntity before the unit is counted and removed, so handlers still see
        /// its team and tag.
        /// </summary>
        public delegate void DeleteUnitCallBack(ScUnit unit, string tag);

        public delegate void UnitHurtCallback(ScUnit unit, float hurt);

        public delegate void UnitArrivedCallback(ScUnit unit);

        /// <summary>
        /// Raised by CreateGroupUnit for every unit it creates.
        /// </summary>
        public delegate void PlayerCreateUnitCallBack(ScUnit unit, string tag);

        /// <summary>
        /// Raised by CreateGroupUnit once per group, with the first unit and the number of units
        /// placed.
        /// </summary>
        public delegate void PlayerCreateGroupCallback(ScUnit unit, int count, string tag);



        /// <summary>
        /// Only one team can be ignored at a time. Disabling resets to -1 whatever teamID is
        /// passed, so SetInvincible(2, true) followed by SetInvincible(1, false) leaves no team
        /// ignored.
        /// </summary>
        public void SetInvincible(int teamID, bool enable)
        {
            if (enable)
                IgnoreFilterTeamID = teamID;
            else
                IgnoreFilterTeamID = -1;
        }

        /// <summary>
        /// Lazily fetched from the root. It returns null before Initialize or after Clear, and a
        /// null lookup result is retried on the next access.
        /// </summary>
        public ScCollectorMgr CollectorMgr
        {
            get
            {
                if (mRoot == null)
                    return null;

                if (mCollectorMgr == null)
                    mCollectorMgr = mRoot.GetMgr<ScCollectorMgr>();

                return mCollectorMgr;
            }
        }

        public int Team2Count
        {
            get { return mTeam2Count; }
        }


        /// <summary>
        /// Parsed once from the global table with the invariant culture, so "0.5" reads the same
        /// under any locale. A negative stored value would be parsed again on every read.
        /// </summary>
        public float DefenseFactor
        {
            get
            {
                if (mDefenseFactor < 0f)
                {
                    mDefenseFactor = float.Parse(GetRoot().TableMgr.GetGlobalData(ScGlobalDataId.DefenseFactor).value, CultureInfo.InvariantCulture);
                }
                return mDefenseFactor;
            }
        }

        //根据单位的技能ID获取对应的资源
        public void GetSkillAssetNames(int unitid, List<string> skillnames)
        {
            // The list is reset first, and names are added only once. The result is each positive
            // weapon's bullet prefab, its explode prefab if it has an explode ID, and that
            // explode's debuff prefab.
            skillnames.Clear();
            ScUnitData ud = UnitTableData.GetData(unitid);
            if (ud == null)
                return;
            ScSkillWeaponData weapondata;
            ScSkillExplodeData expdata;
            ScSkillBuffData buffdata;
            List<int> weaponids = new List<int>();
            // Weapon IDs are ';'-separated, and each piece must be an integer because int.Parse
            // throws otherwise. For example, "101;0;205" gives 101, 0 and 205, and the 0 is
            // skipped below.
            string[] usids = ud._unitWeapons.Split(new char[]{ ';' });
            for (int i = 0; i < usids.Length; i++)
                weaponids.Add(int.Parse(usids[i]));

            ScTableData<ScSkillWeaponData> weapons = GetRoot().TableMgr.GetTable<ScSkillWeaponData>();
            if (weapons != null)
            { 
                    for (int i = 0; i < weaponids.Count; i++)
                    {
                        if(weaponids[i] > 0)
                        {
                            weapondata = weapons.GetData(weaponids[i]);
                            if(weapondata != null)
                            {
                                if(!skillnames.Contains(weapondata._wBulletPrefab))
                                    skillnames.Add(weapondata._wBulletPrefab);


                                // An explode ID of 0 means the weapon has no explosion, so no
                                // explode or debuff assets are looked up.
                                if(weapondata._wExplodeId != 0)
                                {
 
                                    expdata = GetRoot().SkillMgr.GetExplodeData(weapondata._wExplodeId);
                                    if(expdata != null)
                                    {
                                        if(!skillnames.Contains(expdata._wExplodePrefab))
                                            skillnames.Add(expdata._wExplodePrefab);

                                        // The debuff ID is looked up without a zero check; a null
                                        // result simply adds nothing.
                                        buffdata = GetRoot().SkillMgr.GetBuffData(expdata._wDebuff);
                                        if(buffdata != null)
                                        {
                                            if(!skillnames.Contains(buffdata._wPrefabName))
                                                skillnames.Add(buffdata._wPrefabName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                
            }
        }


        /// <summary>
        /// Stores the root and builds the filter over its space list. Start, creation and the lazy
        /// table properties all depend on mRoot being set here.
        /// </summary>
        public void Initialize(ScRoot root)
        {

            mRoot = root;
            mFliter = new ScUnitFilter(mRoot.SpaceList);

            // These subscriptions maintain the per-team lookup on every create and delete; Clear
            // removes them by nulling the static delegates.
            CreateHandle += CreateUnit4TeamCollect;
            DeleteHandle += DeleteUnit4TeamCollect;

            // Fresh coefficient objects for team 1, team 2 and all other teams.
            mCoefs[0] = new ScUnitDefenseCoef();
            mCoefs[1] = new ScUnitDefenseCoef();
            mCoefs[2] = new ScUnitDefenseCoef();
            mTeam2Count = 0;
        }

        /// <summary>
        /// Team IDs 1 and 2 map to their own entries; every other team shares mCoefs[2].
        /// </summary>
        public ScUnitDefenseCoef GetCoef(int teamID)
        {
            // For example, teamID 1 gives index 0 and teamID 2 gives index 1, while teamID 0
            // (index -1) or teamID 5 both fall through to mCoefs[2].
            int index = teamID - 1;
            if (index == 0 || index == 1)
            {
                return mCoefs[index];
            }
            return mCoefs[2];
        }

        /// <summary>
        /// Damage multiplier from percentage bonuses of the source team over percentage reductions
        /// of the target team, in fixed point. For example, bonuses 20 and 10 against reductions 15
        /// and 5 give 1.3 / 1.2 ≈ 1.083.
        /// </summary>
        public Fixedpoint.fInt CalCoef(int source_teamID, int target_teamID)
        {
            ScUnitDefenseCoef source = GetCoef(source_teamID);
            ScUnitDefenseCoef target = GetCoef(target_teamID);
            return (1 + (Fixedpoint.fInt)source.DamageBonuses1013 * 0.01f + (Fixedpoint.fInt)source.DamageBonuses1022 * 0.01f) /
                (1 + (Fixedpoint.fInt)target.DamageReduction1021 * 0.01f + (Fixedpoint.fInt)target.DamageReduction1023 * 0.01f);
        }

        public void Start()
        {
            if (mRoot.LevelData != null && mRoot.LevelData.mLevelBattleLines != null)
            {
                if (mRoot.GetBattle().startInfo.pvpTeamID <= 1)
                {
                    mBasePoints[0] = mRoot.LevelData.mLevelBattleLines[0].To2D();
                    mBasePoints[1] = mRoot.LevelData.mLevelBattleLines[100].To2D();
                    mDefaultFirePoints[0] = mRoot.LevelData.mLevelBattleLines[999].To2D();
                }
                else
                {
                    mBasePoints[0] = mRoot.LevelData.mLevelBattleLines[100].To2D();
                    mBasePoints[1] = mRoot.LevelData.mLevelBattleLines[0].To2D();
                    Vector2 tmp = mRoot.LevelData.mLevelBattleLines[999].To2D() - mBasePoints[0];
                    tmp.x = Mathf.Abs(tmp.x);
                    tmp.y = Mathf.Abs(tmp.y);
                    mDefaultFirePoints[0] = mBasePoints[1] - tmp;
                }

                // Team 1 attacks from its base toward the enemy base; team 2's direction is the
                // exact opposite.
                Vector2 dir = mBasePoints[1] - mBasePoints[0];
                Vector2 norDir = dir.normalized;

                mAttackDirections[0] = norDir;
                mAttackDirections[1] = -mAttackDirections[0];


                mCurrentFirePoints[0] = mDefaultFirePoints[0];

                // The minimum fire point starts halfway between the default fire point and the own
                // base.
                mMinDefaultFirePoint = (mDefaultFirePoints[0] + mBasePoints[0]) * 0.5f;
                mCurrentMinFirePoints[0] = mMinDefaultFirePoint;

                mFireLineOffset = float.Parse(mRoot.TableMgr.GetGlobalData(ScGlobalDataId.FireLineOffset).value, CultureInfo.InvariantCulture);
                mFireLineRetractDefaultSpeed = float.Parse(mRoot.TableMgr.GetGlobalData(ScGlobalDataId.FireLineRetractSpeed).value, CultureInfo.InvariantCulture);
                // The parsed acceleration is multiplied by 5 before use.
                mFireLineRetractAcceleration = float.Parse(mRoot.TableMgr.GetGlobalData(ScGlobalDataId.FireLineRetractAcceleration).value, CultureInfo.InvariantCulture) * 5;

                // The fire line can advance at most as far as the enemy base;
                // UpdateFireLinePointPos caps its projection to this distance.
                mMaxFireLineDistances[0] = (mBasePoints[1] - mDefaultFirePoints[0]).magnitude;

                mFireLineMoveDirections[0] = 0;
            }
        }

        /// <summary>
        /// Nulls every callback, including the static handlers shared with other code. Units are
        /// then destroyed through DestroyEntity, which only calls unit.Destroy: no DeleteHandle,
        /// tag count or destroy message. Each slot is set to null but the list length is unchanged.
        /// </summary>
        public void Clear()
        {
            onUnitHurt = null;
            onUnitArrived = null;
            PlayerCreateHandle = null;
            CreateHandle = null;
            DeleteHandle = null;
            PlayerCreateGroupHandle = null;

            // After this Filter returns null, and after mRoot is nulled GetRoot and CollectorMgr
            // return null too.
            mFliter.Clear();
            mFliter = null;
            mTeam2Count = 0;

            mTagDeleteUnit.Clear();
            for (int i = 0; i < mUnits.Count; i++)
            {
                DestroyEntity(mUnits[i]);
                mUnits[i] = null;
            }

            if (CreateHandle != null)
            {
                System.Delegate[] list = CreateHandle.GetInvocationList();
                for (int i = 0, count = list.Length; i < count; ++i)
                {
                    CreateHandle -= list[i] as ScUnitMgr.CreateUnitCallBack;
                }
                CreateHandle = null;
            }

            if (DeleteHandle != null)
            {
                System.Delegate[] list = DeleteHandle.GetInvocationList();
                for (int i = 0, count = list.Length; i < count; ++i)
                {
                    DeleteHandle -= list[i] as ScUnitMgr.DeleteUnitCallBack;
                }
                DeleteHandle = null;
            }
            mRoot = null;
        }

        /// <summary>
        /// Freezes every living unit and has each one collect its message, so the frozen state goes
        /// out with the next message.
        /// </summary>
        public void Pause(float _dt)
        {
            for (int i = 0; i < mUnits.Count; i++)
            {
                // Buildings are set to idle. Soldiers and carriers get animation state 0, stop
                // moving and are made inactive; other unit types are left alone.
                if (mUnits[i].UnitType == ScUnitType.SUT_BUILD)
                {
                    if (mUnits[i].BuildAttribulte.IsDead == false)
                    {
                        mUnits[i].BuildAttribulte.AnimStateToIdle(ScUnitAnimState.SUAS_None);

                        mUnits[i].BuildAttribulte.CollectMsg();
                    }
                }
                else if (mUnits[i].UnitType == ScUnitType.SUT_SOLDIER || mUnits[i].UnitType == ScUnitType.SUT_CARRIER)
                {
                    if (mUnits[i].SoldierAttribute.IsDead == false)
                    {
                        mUnits[i].SoldierAttribute.AnimState = 0;
                        mUnits[i].SoldierAttribute.StopMove();
                        mUnits[i].SoldierAttribute.CollectMsg();
                        mUnits[i].Inavtice();
                    }
                }
            }
        }

        public ScRoot GetRoot()
        {
            return mRoot;
        }

        public ScUnitFilter Filter
        {
            get { return mFliter; }
        }

        /// <summary>
        /// Lazily fetched. If TableMgr is null the result stays null and is retried on the next
        /// access; mRoot must already be set.
        /// </summary>
        public ScTableData<ScUnitDefenseData> BuildTableData
        {
            get {
                if(mBuildTableData == null)
                {
                    if(mRoot.TableMgr != null)
                        mBuildTableData = mRoot.TableMgr.GetTable<ScUnitDefenseData>();
                }

                return mBuildTableData;
              
            }
        }

        public ScTableData<ScUnitData> UnitTableData
        {
            get {
                if (mUnitTableData == null)
                {
                    if (mRoot.TableMgr != null)
                        mUnitTableData = mRoot.TableMgr.GetTable<ScUnitData>();
                }

                return mUnitTableData;
            }
        }


        /// <summary>
        /// No searcher is provided; callers always receive null.
        /// </summary>
        public IScAITypeSearcher GetSearcher()
        {
            return null;
        }


        public int UnitCount
        {
            get { return mUnits.Count; }
        }

        /// <summary>
        /// Out-of-range indices return null; a slot can also hold null after Clear.
        /// </summary>
        public ScUnit GetUnit(int index)
        {
            if (index < 0 || index >= UnitCount)
            {
                return null;
            }

            return mUnits[index];
        }

        /// <summary>
        /// Claims a pooled UnitParam bound to this manager. GenerateUnit releases it back to the
        /// pool after building the unit, so it must not be used after that call.
        /// </summary>
        public UnitParam CreateUnitParam()
        {
            UnitParam p = ObjectPool<UnitParam>.Claim();
            p.mgr = this;
            return p;
        }

        /// <summary>
        /// Builds a soldier from unitData or, if unitData is null, a building from buildData; with
        /// neither it returns null. Collector statistics, the tag, the guide flag and the birth
        /// animation are applied, CreateHandle is raised, and an add command is queued.
        /// </summary>
        public ScUnit GenerateUnit(UnitParam param)
        {
            ScUnit unit = new ScUnit();

            if (param.unitData == null && param.buildData == null)
                return null;


            // Only team 2 soldiers count toward Team2Count; team 2 buildings do not.
            if (param.teamid == 2 && param.unitData != null)
            {
                mTeam2Count++;
            }

            // The unit must be in the list before GetValidUID, which returns Count - 1. For
            // example, with 4 units it is added as the fifth and gets UID 4.
            mUnits.Add(unit);

            int tableid = 0;

            
            if (param.unitData != null)
            {
                if (param.bonus != null)
                {
                    // The bonus-adjusted data replaces param.unitData, so InitUnit and the
                    // collector both see the bonus values.
                    param.unitData = param.bonus.Apply2UnitData(param.unitData);
                    
                    if (CollectorMgr != null)
                    {
                        CollectorMgr.AddBonusDatas(param.unitData._unitTableId, param.bonus);
                    }
                }

                unit.InitUnit(GetValidUID(), param.unitData, this, param);
                tableid = param.unitData._unitTableId;
                
                if (CollectorMgr != null)
                {
                    CollectorMgr.AddUnitData(param.unitData);
                }
            }
            else
            {
                unit.InitBuild(GetValidUID(), param.buildData, this, param);
                tableid = param.buildData._unitDefenseTableId;

                if (CollectorMgr != null)
                {
                    CollectorMgr.AddDefenseData(param.buildData);
                }
            }

            if (CollectorMgr != null)
            {
                CollectorMgr.AddUnitCount(param.teamid, tableid);
            }

            unit.Tag = param.tag;
            unit.isGuideTarget = param.guideTarget;
            // The pooled param's integer initial state is converted to the unit's birth animation
            // state.
            unit.UnitAttribute.MBornState = (ScUnitAnimState)ScUAnimStateValue.Value2State(param.initalState);
            if (CreateHandle != null)
                CreateHandle(unit, param.tag);

            // RefCmd keeps the queued command so UpdateUnits can rewrite its InsID if the unit's
            // index changes before the message is sent.
            unit.RefCmd = CollectAddMsg(unit.UID, param.data_id, param.teamid, param.pos, param.dir, unit.UnitType, unit.Tag, unit.isGuideTarget);
            // Returned to the pool only on this successful path.
            ObjectPool<UnitParam>.Release(param);
            return unit;
        }

        /// <summary>
        /// paras[0] is an object[] holding, in order: position, direction, team, tag, radius, guide
        /// flag and initial state. A shorter array leaves the remaining defaults in place. paras[1]
        /// is the entity data and paras[2] an optional bonus; extra entries are ignored. Unlike
        /// GenerateUnit, no collector statistics are recorded.
        /// </summary>
        public ScEntity CreateEntity(int en_id, params object[] paras)
        {
            ScUnit unit = new ScUnit();

            Vector3 init_pos = Vector3.zero;
            Vector3 init_dir = Vector3.zero;
            int init_team = -1;
            float radius = 0f;
            IScEntityData data = null;
            ScUnitBonus bonus = null;
            string tag = string.Empty;
            bool guideTarget = false;
            int unitState = 0;
            object[] inputValue = null;
            for (int i = 0, c = paras.Length; i < c; ++i)
            {
                if (i == 0)
                {
                    // Casts are direct, so a value of the wrong type at any position throws
                    // InvalidCastException.
                    inputValue = (object[])paras[i];
                    for (int j = 0, cj = inputValue.Length; j < cj; ++j)
                    {
                        switch (j)
                        {
                            case 0:
                                init_pos = (Vector3)inputValue[j];
                                break;

                            case 1:
                                init_dir = (Vector3)inputValue[j];
                                break;

                            case 2:
                                init_team = (int)inputValue[j];
                                break;

                            case 3:
                                tag = (string)inputValue[j];
                                break;

                            case 4:
                                radius = (float)inputValue[j];
                                break;

                            case 5:
                                guideTarget = (bool)inputValue[j];
                                break;


                            case 6:
                                unitState = (int)inputValue[j];
                                break;
                        }
                    }
                }
                else if (i == 1)
                {
                    data = (IScEntityData)paras[i];
                }
                else if (i == 2)
                {
                    bonus = (ScUnitBonus)paras[i];
                }
                else break;
            }

            if (data == null)
                return null;


            // The type test is exact, so only data whose runtime type is ScUnitData counts toward
            // Team2Count; a subclass would not.
            if (init_team == 2 && data.GetType() == typeof(ScUnitData))
            {
                mTeam2Count++;
            }

            mUnits.Add(unit);
            int uid = GetValidUID();
            // InitEntity receives the unpacked values repacked in this fixed order: position,
            // direction, team, radius, bonus.
            unit.InitEntity(uid, data, this, new object[] { init_pos, init_dir, init_team, radius ,bonus});


            unit.Tag = tag;
            unit.isGuideTarget = guideTarget;
            unit.UnitAttribute.MBornState = (ScUnitAnimState)ScUAnimStateValue.Value2State(unitState);
            if (CreateHandle != null)
                CreateHandle(unit, tag);

            // en_id, not a table ID from the data, is what the client receives as TableID.
            unit.RefCmd = CollectAddMsg(unit.UID, en_id, init_team, init_pos, init_dir, unit.UnitType, unit.Tag, unit.isGuideTarget);
            return unit;
        }

        /// <summary>
        /// Finds walkable spawn points for a group around center_pos. An unknown group returns an
        /// empty list.
        /// </summary>
        public List<Vector3> GetGroupUnitPosition(int groupid, Vector3 center_pos, Vector3[] groupUnitPos)
        {
            List<Vector3> find_pos = new List<Vector3>();
            var group = GetRoot().TableMgr.GetTable<ScUnitGroupData>().GetData(groupid);
            if (group == null)
            {
                return find_pos;
            }
            var data = UnitTableData.GetData(group._UnitGroupUnitId);

            int seekerTag = 0;

            // Each travelable tag sets one bit of the seeker mask. For example, "1;3" sets bits 1
            // and 3, giving 10.
            string[] sids = data._unitTravelableTags.Split(new char[] { ';' });
            for (var i = 0; i < sids.Length; i++)
            {
                var id = int.Parse(sids[i]);
                seekerTag |= 1 << id;
            }
            
            //如果传入的点不在通行的范围内
            if (!GetRoot().Astar.astarData.gridGraph.PointOnGraphIsWalkable(center_pos, seekerTag))
            {
                // The constraint limits the nearest-node search to nodes carrying one of the
                // seeker's tags; a null node means none qualifies, and the empty list is returned.
                NNConstraint constraint = new NNConstraint();
                constraint.constrainTags = true;
                constraint.tags = seekerTag;
                constraint.constrainDistance = true;

                NNInfo info = GetRoot().Astar.astarData.gridGraph.GetNearestForce(center_pos, constraint);
                if(info.node == null)
                {
                    return find_pos;
                }
                center_pos = info.clampedPosition;                
            }
            
            GetGroupUnitPos(center_pos, ref find_pos, group, groupUnitPos, seekerTag,0);

            return find_pos;
        }


        /// <summary>
        /// Adds every walkable offset around centerPos to find_pos. The list is not cleared between
        /// passes, so points from earlier centers stay and may repeat. With none found it stops;
        /// with at least _UnitGroupNum it keeps the first that many. Otherwise it recenters on a
        /// random found point and tries again.
        /// </summary>
        public void GetGroupUnitPos(Vector3 centerPos, ref List<Vector3> find_pos, ScUnitGroupData group, Vector3[] groupUnitPos,int seekerTag, int searchDepth = 0)
        {
            for(int i = 0; i < groupUnitPos.Length; i++)
            {
                Vector3 offpos = i < groupUnitPos.Length ? groupUnitPos[i] : groupUnitPos[groupUnitPos.Length - 1];
                Vector3 findpos = offpos + centerPos;
                if (GetRoot().Astar.astarData.gridGraph.PointOnGraphIsWalkable(findpos, seekerTag))
                {
                    find_pos.Add(findpos);
                }
            }

            // For example, a group of 5 with 4 offsets, 3 of them walkable, gets 3 points. It then
            // recenters, and if the next pass adds 4 more, the first 5 of the 7 are kept.
            if(find_pos.Count == 0)
            {
                return;
            }
            else if(find_pos.Count >= group._UnitGroupNum)
            {
                // find_pos is passed by ref, so the truncated list replaces the caller's list.
                find_pos = find_pos.GetRange(0, group._UnitGroupNum);
                return;
            }
            else
            {
                //搜索次数超过则无法创建
                if (searchDepth > 10)
                    return;

                // Calls with depth 0 through 10 recurse and a call with depth 11 stops, so at most
                // 12 passes run.
                searchDepth++;
                int randomIndex = RandomUtil.instance.Int(0, find_pos.Count);
                centerPos = find_pos[randomIndex];

                GetGroupUnitPos(centerPos, ref find_pos, group, groupUnitPos, seekerTag,searchDepth);
                return;
            }
        }


        /// <summary>
        /// All or nothing: no unit is created unless exactly _UnitGroupNum positions are found. The
        /// units are built from unit_id, while the tag, the birth time and the recorded soldier use
        /// the group's own unit ID.
        /// </summary>
        public bool CreateGroupUnit(int unit_id,int groupid, Vector3 center_pos, Vector3[] groupUnitPos, ScUnitBonus bonus = null)
        {
            var group = GetRoot().TableMgr.GetTable<ScUnitGroupData>().GetData(groupid);
            var data = UnitTableData.GetData(group._UnitGroupUnitId);
            List<Vector3> pos_list = GetGroupUnitPosition(groupid, center_pos, groupUnitPos);

            if(pos_list.Count != group._UnitGroupNum)
                return false;

            for(int i = 0; i < pos_list.Count; i++)
            {
                var unit = GetRoot().UnitMgr.CreateUnitParam()
                                .UnitData(unit_id)
                                .Bonus(bonus)
                                .Pos(pos_list[i])
                                .Dir(new Vector3(mAttackDirections[0].x,0f, mAttackDirections[0].y))
                                .Teamid(1)
                                .Tag(data._unitTravelableTags)
                                .Born(group._UnitBornTime)
                                .InitalState(ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_BORN))
                                .GenerateUnit();

                // Marks the unit so UpdateCurrentPopulations adds its population count.
                unit.usePopulation = true;

                if (PlayerCreateHandle != null)
                {
                    PlayerCreateHandle(unit, unit.Tag);
                }


                if (i == 0)
                {
                    if (PlayerCreateGroupHandle != null)
                    {
                        PlayerCreateGroupHandle(unit, pos_list.Count, unit.Tag);
                    }
                }


                unit.Active();


                if (CollectorMgr != null)
                {
                    if (unit.SoldierAttribute != null)
                    {
                        CollectorMgr.AddPlayerCreateUnitHP(unit.SoldierAttribute.HP);
                        // This count is filed under team index 0, in addition to the
                        // AddUnitCount(1, ...) already made inside GenerateUnit.
                        CollectorMgr.AddUnitCount(0, unit.SoldierAttribute.UnitData._unitTableId);
                    }
                    else if (unit.BuildAttribulte != null)
                    {
                        CollectorMgr.AddPlayerCreateUnitHP(unit.BuildAttribulte.HP);
                        CollectorMgr.AddUnitCount(0, unit.BuildAttribulte.DefenseData._unitDefenseTableId);
                    }
                }

                // Records each placed soldier with the same position, direction, team and tags
                // used to create it.
                mRoot.RecordMgr.RecordSoldier(group._UnitGroupUnitId, pos_list[i], new Vector3(mAttackDirections[0].x, 0f, mAttackDirections[0].y), 1, data._unitTravelableTags,group._UnitBornTime,false,9);
            }

            return true;
        }


        /// <summary>
        /// Plays precomputed record commands against the root; a null array does nothing.
        /// </summary>
        public void CreateGroupUnit4RedCmd(ScRecordMgr.RedCommand[] cmds)
        {
            if (cmds == null)
                return;

            for(int i = 0, c = cmds.Length; i < c; ++i)
            {
                cmds[i].Play(GetRoot());
            }
        }

        /// <summary>
        /// Uses the same placement as CreateGroupUnit but only builds record commands, without
        /// creating units. It returns null when the position count does not match, and the commands
        /// can later be played with CreateGroupUnit4RedCmd.
        /// </summary>
        public ScRecordMgr.RedCommand[] CreateGroupUnit2RedCmd(int unit_id, int groupid, Vector3 center_pos, Vector3[] groupUnitPos, ScUnitBonus bonus = null)
        {
            ScRecordMgr.RedCommand[] cmds = null;
            var group = GetRoot().TableMgr.GetTable<ScUnitGroupData>().GetData(groupid);
            var data = UnitTableData.GetData(group._UnitGroupUnitId);
            List<Vector3> pos_list = GetGroupUnitPosition(groupid, center_pos, groupUnitPos);

            if (pos_list.Count != group._UnitGroupNum)
                return cmds;
            cmds = new ScRecordMgr.RedCommand[pos_list.Count];
            for (int i = 0; i < pos_list.Count; i++)
            {
                cmds[i] = mRoot.RecordMgr.CreateRecordSoldier(group._UnitGroupUnitId
                    , pos_list[i]
                    , new Vector3(mAttackDirections[0].x, 0f, mAttackDirections[0].y)
                    , 1
                    , data._unitTravelableTags
                    , group._UnitBornTime
                    , false
                    , 9);
            }

            return cmds;
        }

        /// <summary>
        /// Claims a pooled command describing the new unit and appends it to the shared message's
        /// add list.
        /// </summary>
        private ScCreateUnitMsg.Command CollectAddMsg(int uid, int tableid, int teamid, Vector3 pos, Vector3 dir, ScUnitType uType, string tag, bool istarget)
        {
            ScCreateUnitMsg.Command mCommand = ObjectPool<ScCreateUnitMsg.Command>.Claim();

            mCommand.InsID = uid;
            mCommand.pos = pos;
            mCommand.dir = dir;
            mCommand.TableID = tableid;
            mCommand.TeamID = teamid;
            mCommand.unitType = (int)uType;
            mCommand.unitTag = tag;
            mCommand.guideTarget = istarget;

            mSer2CliMsg.AddCommands.Add(mCommand);
            // The unit count in the message reflects the list after the new unit was appended.
            mSer2CliMsg.UnitCount = mUnits.Count;

            return mCommand;
        }

        /// <summary>
        /// Destroy commands carry only the instance ID. _DestroyEntity calls this after removal, so
        /// UnitCount already excludes the unit.
        /// </summary>
        private void CollectDestroyMsg(int uid)
        {
            ScCreateUnitMsg.Command mCommand = ObjectPool<ScCreateUnitMsg.Command>.Claim();
            mCommand.InsID = uid;

            mSer2CliMsg.SubCommands.Add(mCommand);
            mSer2CliMsg.UnitCount = mUnits.Count;
        }

        /// <summary>
        /// Only calls unit.Destroy. The unit stays in mUnits until UpdateUnits finds its IsDestroy
        /// set and passes it to _DestroyEntity, which does the removal and bookkeeping.
        /// </summary>
        public void DestroyEntity(ScUnit unit)
        {
            if (unit == null)
            {
                return;
            }

            unit.Destroy();
        }
        
        /// <summary>
        /// Full removal path used by UpdateUnits.
        /// </summary>
        private void _DestroyEntity(ScUnit unit)
        {
            if (unit == null)
            {
                return;
            }

            // DeleteHandle runs first, while the unit is still listed, so the per-team lookup
            // drops it.
            if (DeleteHandle != null)
                DeleteHandle(unit, unit.Tag);

            // Only team 2 non-buildings were counted on creation, so only they are uncounted here.
            if (unit.uTeamId == 2)
            {
                if(!(unit.UnitType == ScUnitType.SUT_BUILD))
                {
                    mTeam2Count--;
                    if (mTeam2Count < 0)
                        mTeam2Count = 0;
                }
            }

            // Units without a tag are not counted in mTagDeleteUnit.
            if (!string.IsNullOrEmpty(unit.Tag))
            {
                if (!mTagDeleteUnit.ContainsKey(unit.Tag))
                    mTagDeleteUnit.Add(unit.Tag, 1);
                else
                    mTagDeleteUnit[unit.Tag] += 1;
            }

            // The unit is removed before the destroy message is queued, so the message's count
            // excludes it; the UID sent is its last assigned index.
            unit.Destroy();
            mUnits.Remove(unit);
            CollectDestroyMsg(unit.UID);
            unit = null;
        }

        /// <summary>
        /// Valid only right after a unit is appended, when Count - 1 is that unit's index.
        /// UpdateUnits renumbers UIDs to indices each pass, so a UID identifies a position, not a
        /// fixed unit.
        /// </summary>
        public int GetValidUID()
        {
            return mUnits.Count - 1;
        }

        public bool EnableRootUpdate()
        {
            return true;
        }

        /// <summary>
        /// Runs on half updates only. It pulls the current and minimum fire points back toward
        /// their defaults and speeds up the retraction over time.
        /// </summary>
        private void UpdateFireLinePointDis(float _dt)
        {
            currentFirePointDis = (mCurrentFirePoints[0] - mDefaultFirePoints[0]).magnitude;
            currentMinFirePointDis = Mathf.Max(0, (mCurrentMinFirePoints[0] - mMinDefaultFirePoint).magnitude);

            //非战斗返回
            if (currentFirePointDis > 0)
            {
                // For example, speed 2, acceleration 5 and dt 0.1 move the point 0.2 and raise the
                // speed to 2.5. When both points are displaced, the speed is raised twice in one
                // call.
                mFireLineMoveDirections[0] = -1;
                mCurrentFirePoints[0] = Vector2.MoveTowards(mCurrentFirePoints[0], mDefaultFirePoints[0], _dt * mFireLineRetractSpeed);
                mFireLineRetractSpeed += _dt * mFireLineRetractAcceleration;
            }
            else
            {
                mFireLineMoveDirections[0] = 0;
            }

            // The minimum fire point retracts at the same shared speed but does not change the
            // move direction.
            if(currentMinFirePointDis > 0)
            {
                mCurrentMinFirePoints[0] = Vector2.MoveTowards(mCurrentMinFirePoints[0], mMinDefaultFirePoint, _dt * mFireLineRetractSpeed);
                mFireLineRetractSpeed += _dt * mFireLineRetractAcceleration;
            }
        }

        /// <summary>
        /// Only team 1 units flagged unitCreateFire move the fire line, and this runs on half
        /// updates after UpdateFireLinePointDis.
        /// </summary>
        private void UpdateFireLinePointPos(ScUnit unit)
        {
            if (unit.UnitAttribute.TeamID != 1)
                return;

            if (!unit.unitCreateFire)
                return;

            Vector2 pos = ((Vector3)unit.CurPos).To2D();
            // The projection is measured along the attack direction from the default fire point,
            // plus the offset. For example, with the default fire point at (0,0), direction (1,0),
            // offset 1.5 and the unit at (4,0), the value is 5.5.
            float val = Vector2.Dot(pos - mDefaultFirePoints[0], mAttackDirections[0]) + mFireLineOffset;
            float min_val = Vector2.Dot(pos - mMinDefaultFirePoint, mAttackDirections[0]);

            float val2 = Mathf.Min(val, mMaxFireLineDistances[0]);

            // This is a running minimum across units. A negative value is treated like the -1
            // reset marker, so the next unit's projection replaces it.
            if (currentMinFPLate < 0 || currentMinFPLate > min_val)
                currentMinFPLate = min_val;

            // The line only jumps forward here. Continuing the example, with the current distance
            // 3 the fire point moves to (5.5,0), the direction becomes 1 and the retract speed
            // returns to its default.
            if (val2 > currentFirePointDis)
            {
                
                mCurrentFirePoints[0] = mDefaultFirePoints[0] + mAttackDirections[0] * val2;
                mFireLineMoveDirections[0] = 1;
                mFireLineRetractSpeed = mFireLineRetractDefaultSpeed;
            }

            if (currentMinFPLate > 0)
            {
                // The minimum point sits 2 units behind the rearmost projection, never behind its
                // default. For example, a projection of 6 places it 4 along the attack direction.
                mCurrentMinFirePoints[0] = mMinDefaultFirePoint + mAttackDirections[0] * Mathf.Max((currentMinFPLate - 2), 0);
                mFireLineRetractSpeed = mFireLineRetractDefaultSpeed;
            }
        }

        /// <summary>
        /// Zeroed every RUpdate so UpdateUnits can recount from scratch.
        /// </summary>
        private void ResetCurrentPopulations()
        {
            for(int i = 0; i < 2; i++)
            {
                mCurrentPopulations[i] = 0;
            }
        }

        /// <summary>
        /// Team 1 adds to slot 0 and team 2 to slot 1; other teams and units without usePopulation
        /// are ignored.
        /// </summary>
        private void UpdateCurrentPopulations(ScUnit unit)
        {
            int idx = -1;
            if(unit.UnitAttribute.TeamID == 1)
            {
                idx = 0;
            }
            else if(unit.UnitAttribute.TeamID == 2)
            {
                idx = 1;
            }

            if (idx <= -1)
                return;

            if (unit.usePopulation)
            {
                mCurrentPopulations[idx] += unit.unitPopulationCount;
            }
        }

        public bool EnableHalfUpdate
        {
            get { return mEnableHalfUpdate; }
        }

        public Fixedpoint.fInt HalfDeltaTime
        {
            get { return mHalfDeltaTime; }
        }
        
        /// <summary>
        /// The loop advances i by hand. When _DestroyEntity removes a unit or a null slot is
        /// removed, i stays put so the next unit shifted into that slot is not skipped.
        /// </summary>
        private void UpdateUnits(float _dt)
        {
            bool isNeedSearch;
            for (int i = 0; i < mUnits.Count;)
            {
                _tmp_unit = mUnits[i];

                if (_tmp_unit != null)
                {
                    if (_tmp_unit.IsDestroy)
                    {
                        // If the cursor unit is removed, the cursor resets so the next pass starts
                        // at the beginning.
                        if (mNextSearchEnemyUnit != null && mNextSearchEnemyUnit.UID == _tmp_unit.UID)
                            mNextSearchEnemyUnit = null;
                        _DestroyEntity(_tmp_unit);
                    }
                    else if (_tmp_unit.UnitAttribute.IsDead)
                    {
                        // A dead unit holding the cursor passes it on to the unit after it.
                        if (mNextSearchEnemyUnit != null && mNextSearchEnemyUnit.UID == _tmp_unit.UID)
                        {
                            if (i + 1 >= mUnits.Count)
                            {
                                mNextSearchEnemyUnit = null;
                            }
                            else
                            {
                                mNextSearchEnemyUnit = mUnits[i + 1];
                            }
                           
                        }
                        // Dead units keep their slot for this pass, send a final message and are
                        // destroyed. They are removed in a later pass through the IsDestroy
                        // branch.
                        _tmp_unit.UpdateUID(i);
                        _tmp_unit.UnitAttribute.CollectMsg();
                        _tmp_unit.Destroy();
                        i++;
                    }
                    else
                    {
                        _tmp_unit.UpdateUID(i);

                        // Patches the pending add command once with the unit's current index, then
                        // drops the reference.
                        if (_tmp_unit.RefCmd != null)
                        {
                            _tmp_unit.RefCmd.InsID = _tmp_unit.UID;
                            _tmp_unit.RefCmd = null;
                        }

                        isNeedSearch = false;
                        // A unit searches only if it is at or past the cursor and fewer than
                        // MaxSearchEnemy searches have completed. For example, with 20 units and
                        // no cursor, units 0 to 4 each finish a search, the count reaches 5 and
                        // the cursor moves to unit 5.
                        if((mNextSearchEnemyUnit == null || mNextSearchEnemyUnit.UID <= _tmp_unit.UID) && mSearchMaxCount < MaxSearchEnemy)
                        {
                            isNeedSearch = true;
                            _tmp_unit.UnitAttribute.NeedSearchEnemy = true;
                        }
                        else
                            _tmp_unit.UnitAttribute.NeedSearchEnemy = false;

                        _tmp_unit.Update(_dt);

                        if (mEnableHalfUpdate)
                        {
                            UpdateFireLinePointPos(_tmp_unit);
                        }

                        UpdateCurrentPopulations(_tmp_unit);

                        // A search counts as completed when the unit's Update cleared
                        // NeedSearchEnemy; the cursor then moves to the next unit, or to null at
                        // the end of the list.
                        if (isNeedSearch && mSearchMaxCount < MaxSearchEnemy)
                        {
                            if (_tmp_unit.UnitAttribute.NeedSearchEnemy == false)
                            {
                                mSearchMaxCount++;
                                if (i + 1 >= mUnits.Count)
                                {
                                    mNextSearchEnemyUnit = null;
                                }
                                else
                                {
                                    mNextSearchEnemyUnit = mUnits[i + 1];
                                }
                            }
                        }
                        _tmp_unit.UnitAttribute.NeedSearchEnemy = false;
                        i++;
                    }
                }
                else
                {
                    mUnits.RemoveAt(i);
                }
            }

            // If nothing searched this pass, the cursor restarts from the first unit next time.
            if (mSearchMaxCount == 0)
            {
                mNextSearchEnemyUnit = null;
            }

            mSearchMaxCount = 0;
        }

        /// <summary>
        /// Per-frame entry point. Populations are recounted every call, while point-fire cleanup
        /// and fire line movement run only on half updates.
        /// </summary>
        public void RUpdate(float _dt)
        {
            //half deltatime record
            mHalfDeltaTime += _dt;

            // Even Unity frame counts trigger the half update, so halving follows rendered frames
            // rather than the number of RUpdate calls.
            if (Time.frameCount % 2 == 0)
            {
                mEnableHalfUpdate = true;
            }


            if(mEnableHalfUpdate)
                UpdatePointFireState();

            ResetCurrentPopulations();

            // Retraction runs before units push the line, so a unit ahead of the line overrides
            // the same frame's retraction.
            if (mEnableHalfUpdate)
            {
                currentMinFPLate = -1;
                UpdateFireLinePointDis(_dt);
            }
            UpdateUnits(_dt);


            // The message is collected after all units have updated and queued their add or
            // destroy commands.
            mRoot.Sc2Cs.Collect(mSer2CliMsg);


            // Resets the accumulated delta so HalfDeltaTime covers only the span up to the next
            // half update.
            if (mEnableHalfUpdate)
            {
                mHalfDeltaTime = 0;
                mEnableHalfUpdate = false;
            }
        }

        /// <summary>
        /// Each unit collects its message again after every manager has updated.
        /// </summary>
        public void RLateUpdate(float _dt)
        {
            for (int i = 0; i < mUnits.Count; i++)
            {
                mUnits[i].UnitAttribute.CollectMsg();
            }
        }

        /// <summary>
        /// Clears the shared message and each unit's message so the next frame starts collecting
        /// afresh.
        /// </summary>
        public void ClearMsg()
        {
            mSer2CliMsg.Clear();
            for (int i = 0, c = mUnits.Count; i < c; ++i)
            {
                mUnits[i].RefreshMsg();
            }
        }

        /// <summary>
        /// teamIndex must be 0 or 1, since these arrays hold two entries.
        /// </summary>
        public Vector2 GetBasePoint(int teamIndex)
        {
            return mBasePoints[teamIndex];
        }

        public Vector2 GetAttackDirection(int teamIndex)
        {
            return mAttackDirections[teamIndex];
        }

        /// <summary>
        /// The fire point getters convert the stored 2D points back to 3D with To3D.
        /// </summary>
        public Vector3 GetCurrentFirePoint(int teamIndex)
        {
            return mCurrentFirePoints[teamIndex].To3D();
        }

        public Vector3 GetCurrentMinFirePoint(int teamIndex)
        {
            return mCurrentMinFirePoints[teamIndex].To3D();
        }

        public int GetFireLineMoveDirection(int teamIndex)
        {
            return mFireLineMoveDirections[teamIndex];
        }

        /// <summary>
        /// Reflects the totals counted during the most recent RUpdate.
        /// </summary>
        public int GetCurrentPopulation(int teamIndex)
        {
            return mCurrentPopulations[teamIndex];
        }

        /// <summary>
        /// A group missing from the table counts as crossing, and a group not allowed to cross
        /// never does. Otherwise the position's projection is compared with the current fire
        /// point's distance from its default: a distance of 5 and a projection of 6 returns true.
        /// </summary>
        public bool IsCrossFireLine(int groupId, Vector3 pos,int teamIndex)
        {
            var groupData = mRoot.TableMgr.GetGroupData(groupId);
            if (groupData == null)
            {
                return true;
            }

            if (groupData._UnitGroupCrossFire)
            {
                float val1 = (mCurrentFirePoints[teamIndex] - mDefaultFirePoints[teamIndex]).magnitude;
                float val2 = Vector2.Dot(pos.To2D() - mDefaultFirePoints[teamIndex], mAttackDirections[teamIndex]);
                return val2 > val1;
            }
            else
                return false;
        }

        /// <summary>
        /// Same projection test without the group check.
        /// </summary>
        public bool IsCrossFireLine(Vector3 pos, int teamIndex)
        {
            float val1 = (mCurrentFirePoints[teamIndex] - mDefaultFirePoints[teamIndex]).magnitude;
            float val2 = Vector2.Dot(pos.To2D() - mDefaultFirePoints[teamIndex], mAttackDirections[teamIndex]);
            return val2 > val1;
        }

        /// <summary>
        /// Signed distance from pos to the current fire point along the attack direction, positive
        /// while pos is behind the line. With the fire point at (5,0), direction (1,0) and pos
        /// projecting to (2,0), it returns 3.
        /// </summary>
        public float GetFireLineDis(Vector3 pos, int teamIndex = 0)
        {
            return Vector2.Dot(mCurrentFirePoints[teamIndex] - pos.To2D(), mAttackDirections[teamIndex]);
        }

        /// <summary>
        /// Returns the live list, not a copy. Keys are stored modulo 10, so querying team 12
        /// returns null even though its units are filed under 2.
        /// </summary>
        public List<ScUnit> GetTeamTagFromTeamCollect(int teamid)
        {
            int idx = mUnitTeamIndexs.IndexOf(teamid);

            if (idx >= 0)
            {
                return mUnitTeamRefs[idx];
            }
            return null;
        }
        
        /// <summary>
        /// For example, team IDs 1 and 11 both go into the list keyed 1; a new key gets a new list.
        /// </summary>
        private void CreateUnit4TeamCollect(ScUnit unit,string tag)
        {
            int teamid = unit.UnitAttribute.TeamID;
            teamid = teamid % 10;
            int idx = mUnitTeamIndexs.IndexOf(teamid);
            List<ScUnit> list = null;
            if(idx < 0)
            {
                list = new List<ScUnit>();
                mUnitTeamRefs.Add(list);
                mUnitTeamIndexs.Add(teamid);
            }
            else
            {
                list = mUnitTeamRefs[idx];
            }

            list.Add(unit);
            
        }

        /// <summary>
        /// Removes the unit from its team list; an empty list stays registered.
        /// </summary>
        private void DeleteUnit4TeamCollect(ScUnit unit, string tag)
        {
            int teamid = unit.UnitAttribute.TeamID;
            teamid = teamid % 10;
            int idx = mUnitTeamIndexs.IndexOf(teamid);
            List<ScUnit> list = null;
            if (idx < 0)
            {
                return;
            }
            else
            {
                list = mUnitTeamRefs[idx];
                list.Remove(unit);
            }
        }

        public List<ScUnit> PointFireTargets
        {
            get { return mPointFireTargets; }
        }

        /// <summary>
        /// Does nothing if the team has no registered units. Otherwise it ends any active state,
        /// applies the buff to each unit of the team whose uTeamId is below 100, and keeps the last
        /// returned buff type for ClearPointFireState. Targets are added separately through
        /// AddPointFireTarget.
        /// </summary>
        public void StartPointFireState(int teamId,int buff_id, float weaponAntiDefense, float attackWeaponCoef, int damageType)
        {
            var tagUnits = GetTeamTagFromTeamCollect(teamId);
            if (tagUnits == null)
            {
                return;
            }

            if (mEnterPointFireState)
            {
                ClearPointFireState();
            }

            mSoureTeamId = teamId;
            mEnterPointFireState = true;

            ScSkillMgr smgr = GetRoot().SkillMgr;
            for (int i = 0, c = tagUnits.Count; i < c; ++i)
            {
                if(tagUnits[i].uTeamId < 100)
                    mNeedClearBuffType = smgr.CreateBuff(buff_id, tagUnits[i], weaponAntiDefense, attackWeaponCoef, damageType, 0f, -1);
            }
        }

        /// <summary>
        /// Both target methods ignore calls while the state is inactive. Adding also schedules the
        /// sweep in UpdatePointFireState.
        /// </summary>
        public void RemovePointFireTarget(ScUnit unit)
        {
            if (!mEnterPointFireState)
                return;

            mPointFireTargets.Remove(unit);
        }

        public void AddPointFireTarget(ScUnit unit)
        {
            if (!mEnterPointFireState)
                return;

            mPointFireTargets.Add(unit);
            mNeedUpdatePointFireState = true;
        }

        /// <summary>
        /// Resets each target's point-fire state and the list, then strips the buff and the enemy
        /// target from the source team's units. The last step runs only when both a source team and
        /// a buff type were recorded.
        /// </summary>
        public void ClearPointFireState()
        {
            if (!mEnterPointFireState)
                return;

            //清理目标
            for(int i = 0,c = mPointFireTargets.Count; i < c; ++i)
            {
                mPointFireTargets[i].UnitAttribute._ResetPointFileTargetState();
            }

            mPointFireTargets.Clear();

            mEnterPointFireState = false;
            mNeedUpdatePointFireState = false;

            //清理发起者
            if(mSoureTeamId >= 0 && mNeedClearBuffType >= 0)
            {
                var tagUnits = GetTeamTagFromTeamCollect(mSoureTeamId);
                for (int i = 0, c = tagUnits.Count; i < c; ++i)
                {
                    //清理掉Buff
                    tagUnits[i].UnitAttribute.ClearBuff(mNeedClearBuffType);
                    //把目标清理掉
                    tagUnits[i].UnitAttribute.EnemyTarget = null;
                }
            }

            // Both markers return to -1 so a later clear skips the source cleanup.
            mNeedClearBuffType = -1;
            mSoureTeamId = -1;
        }

        /// <summary>
        /// Once a target has been added, mNeedUpdatePointFireState stays true until
        /// ClearPointFireState, so this sweep runs on every half update.
        /// </summary>
        private void UpdatePointFireState()
        {
            if (!mEnterPointFireState)
                return;

            if (!mNeedUpdatePointFireState)
                return;

            
            int i = 0;
            while (i < mPointFireTargets.Count)
            {

                // Destroyed or dead targets are dropped in place; i advances only past kept
                // entries.
                if (mPointFireTargets[i].IsDestroy || mPointFireTargets[i].UnitAttribute.IsDead)
                {
                    mPointFireTargets.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }


            // When no targets remain, the whole point-fire state ends and the source buff is
            // cleared.
            if (mPointFireTargets.Count == 0)
            {
                ClearPointFireState();
            }
        }

        /// <summary>
        /// Forwards to onUnitHurt if one is set.
        /// </summary>
        internal void OnUnitHurt(ScUnit unit, float hurt)
        {
            if (onUnitHurt != null)
            {
                onUnitHurt(unit, hurt);
            }
        }

        /// <summary>
        /// Forwards to onUnitArrived if one is set.
        /// </summary>
        internal void OnUnitArrived(ScUnit unit)
        {
            if (onUnitArrived != null)
            {
                onUnitArrived(unit);
            }
        }

        /// <summary>
        /// Returns how many units with this tag were removed through _DestroyEntity, or 0 if none.
        /// Units destroyed by Clear are not counted.
        /// </summary>
        public int IsTagedUnitDead(string tag)
        {
            if (mTagDeleteUnit.ContainsKey(tag))
            {
                return mTagDeleteUnit[tag];
            }else
                return 0;
        }
    }
}
