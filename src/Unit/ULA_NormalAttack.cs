/*
 * Drives a unit's normal attack each tick. Update resets targets when the unit's team changes,
 * then S_USearchingForEnemy picks or keeps an enemy, and S_USearchingForSkill aims, moves and
 * fires the unit's skill operators at it. Targets come in priority order from point-fire targets,
 * a bait target, or a filtered search of the vision rectangle, with soldiers and buildings using
 * different filters. The chosen enemy is shared through UnitAttribute.EnemyTarget and mirrored in
 * mEnemy, while mEnemyCollider caches the target's collider nearest to the unit. Soldier, Build,
 * Mgr, MaxAttackRange and AttackData are resolved lazily and cached on first use.
 */
using UnityEngine;
using System.Collections.Generic;

using Bravetec.Unit;
using Bravetec.Skill;
using Bravetec.QuadSpace;

using Fixedpoint;

namespace Bravetec.Unit
{
    //  普通攻击AI
    public class ULA_NormalAttack : ScAI
    {
        //  锁定探测频率
        public fInt SearchEnemyFrequency = 0.1f;
        //  逻辑
        private ScULogic mLogic = null;
        //  计时器
        private fInt mFrequencyTime = 0;
        //  1.我方去追敌人  2.我方追到锁定的敌人就停  3.敌人不在视野范围内.仍然锁定敌人攻击
        private int mCloseEnemyType = 1;
        //  当前选中的技能
        private Bravetec.Skill.IScSkillOperator mCurSelectSkill = null;
        //  获取逻辑
        public ScULogic Logic { get { if (mLogic == null) mLogic = mAIer.Entity as ScULogic; return mLogic; } }
        //  管理器
        private ScUnitMgr _mgr = null;
        /// <summary>
        /// Returns null without caching while the logic or its bound unit is missing. Once found,
        /// the unit's manager is cached for the life of this AI.
        /// </summary>
        public ScUnitMgr Mgr { get { if (_mgr == null) { if (Logic == null || Logic.BindUnit == null) return null; _mgr = Logic.BindUnit.Mgr as ScUnitMgr; } return _mgr; } }
        //  士兵属性
        private ScSoldierAttribute mSoldier = null;
        /// <summary>
        /// Cached on the first non-null read. If the bound unit has no SoldierAttribute, it is
        /// re-read on each access and stays null, which sends the search and attack code to the
        /// Build branches instead.
        /// </summary>
        public ScSoldierAttribute Soldier
        {
            get
            {
                if (mSoldier == null)
                {
                    mSoldier = Logic.BindUnit.SoldierAttribute;
                }

                return mSoldier;
            }
        }
        //  建筑属性
        private ScBulidAttribute mBuild = null;
        public ScBulidAttribute Build
        {
            get
            {
                if (mBuild == null)
                {
                    mBuild = Logic.BindUnit.BuildAttribulte;
                }

                return mBuild;
            }
        }

        /// <summary>
        /// Team the unit had when Update first ran with attack enabled, and -1 until then.
        /// CheckEnemyVaild compares the current team against it.
        /// </summary>
        private int mSourceTeamID = -1;
        /// <summary>
        /// Team seen on the previous Update. When it differs from the current team, all target
        /// state is cleared.
        /// </summary>
        private int mPreTeamID = -1;

        fInt mAdjustTime = 0;
        fInt mAdjustRange = 0;
        bool mEnbaleFightBack = false;
        fInt mFightBackTime = 0;

        //  ai数据
        private ULA_NormalAttack_Data mAttackData = null;

        //  矩形
        private ScQuadRect mRect = new ScQuadRect();
        //  过滤器
        private ScUnitFilter.ScUnitFiltParam mFParam = new ScUnitFilter.ScUnitFiltParam();

        //  当前锁定的敌人
        private ScUnit mEnemy = null;

        //  载具攻击位移附带时间
        private float mCarrierAttackMovedTime = -1f;

        //  构造
        public ULA_NormalAttack(ScAIer _aier, ScAIBase data)
            : base(_aier, data)
        {
        }

        //  内部抽象轮寻器
        public bool UpdateWait(float _dt)
        {
            // Accumulates elapsed time and reports true once it strictly exceeds
            // SearchEnemyFrequency, then restarts from zero. With the default 0.1 and ticks of
            // 0.04, the third call (0.12) returns true.
            mFrequencyTime += _dt;

            if (mFrequencyTime > SearchEnemyFrequency)
            {
                mFrequencyTime = 0;

                return true;
            }

            return false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Starting at the full period makes the first UpdateWait call with any positive dt
            // return true.
            mFrequencyTime = SearchEnemyFrequency;

            Logic.BindUnit.OnHitHandle += OnHitCallback;

            // mAdjustRange and mAdjustTime both start at the data's AdjustTotalTime, or at 0 when
            // there is no data. Without data the close-enemy type defaults to 1.
            mAdjustRange = AttackData == null ? 0f : AttackData.AdjustTotalTime;
            mCloseEnemyType = AttackData == null ? 1 : AttackData.CloseEnemyType;
            mAdjustTime = mAdjustRange;
        }

        //  带调
        private void OnHitCallback(ScUnit originator, ScHitInfo hitinfo)
        {
        }

        //  获取配置
        public ULA_NormalAttack_Data AttackData
        {
            get
            {
                if (mAttackData == null)
                {
                    // Stays null when the AI data is of another type. Its callers check for null
                    // and fall back to default values or searches without priority types.
                    mAttackData = mAIData as ULA_NormalAttack_Data;
                }

                return mAttackData;
            }
        }

        private fInt mMaxAttackRange = -1;
        //  获取最大攻击距离
        public fInt MaxAttackRange
        {
            get
            {
                // -1 marks the value as not yet computed. If no skill operator carries
                // ScSkillWeaponData, it stays -1 and the scan repeats on every read.
                if (mMaxAttackRange < 0)
                {
                    ScSkillWeaponData _data = null;
                    IScSkillOperator _op = null;
                    for (int i=0, imax=Logic.BindUnit.UnitAttribute.SkillOperators.Count;i<imax;++i)
                    {
                        _op = Logic.BindUnit.UnitAttribute.SkillOperators[i];
                        if (_op != null)
                        {
                            _data = _op.GetData() as ScSkillWeaponData;
                            if (_data != null)
                            {
                                // Keeps the largest weapon range, so operators with ranges 3 and 5
                                // give 5.
                                if (mMaxAttackRange < _data._wAttackRange)
                                    mMaxAttackRange = _data._wAttackRange;
                            }
                        }
                    }
                }
                return mMaxAttackRange;
            }
        }

        //  范围矩形
        ScQuadRect mSearchRect = new ScQuadRect();
        //  搜索过滤
        private ScUnitFilter.ScUnitFiltParam mSFiltParam = new ScUnitFilter.ScUnitFiltParam();
        /// <summary>
        /// Nearest collider of the current target, looked up lazily in S_USearchingForSkill. It is
        /// cleared wherever the target changes, so aiming follows the new target.
        /// </summary>
        ScCollider mEnemyCollider = null;
        //  锁定敌方目标
        private void S_USearchingForEnemy(float _dt)
        {
            //  靶子指令
            if (Logic.BindUnit.UnitAttribute.BuffPointFireState.BCurValue
                && Logic.BindUnit.Mgr.GetRoot().UnitMgr.PointFireTargets.Count != 0)
            {
                // mFParam is one shared filter builder. Each AddFP call adds to it, so it is reset
                // before every new query.
                mFParam.Reset();
                // Point-fire mode searches only among the manager's point-fire targets, using this
                // unit as the distance source.
                Logic.BindUnit.UnitAttribute.EnemyTarget = Logic.BindUnit.Mgr.GetRoot().UnitMgr.Filter.SearchNearsetUnit(Logic.BindUnit.Mgr.GetRoot().UnitMgr.PointFireTargets,
                    mFParam.AddFP_Source(Logic.BindUnit));
                // mEnemy must match the new target before CheckEnemyVaild, which reads both. If
                // validation fails, the target is dropped and mEnemy is re-synced to null.
                mEnemy = Logic.BindUnit.UnitAttribute.EnemyTarget;
                mEnemyCollider = null;
                if (!CheckEnemyVaild())
                {
                    Logic.BindUnit.UnitAttribute.EnemyTarget = null;
                }
                mEnemy = Logic.BindUnit.UnitAttribute.EnemyTarget;
            }
            //  诱兵弹指令
            else if (Logic.BindUnit.UnitAttribute.BaitState.BCurValue
                && Logic.BindUnit.BaitTarget != null
                && !Logic.BindUnit.BaitTarget.UnitAttribute.IsDead
                && !Logic.BindUnit.BaitTarget.IsDestroy)
            {
                // Bait mode takes over from normal searching whenever the bait target is alive and
                // not destroyed.
                Logic.BindUnit.UnitAttribute.EnemyTarget = Logic.BindUnit.BaitTarget;
                mEnemy = Logic.BindUnit.UnitAttribute.EnemyTarget;
                mEnemyCollider = null;
                if (!CheckEnemyVaild())
                {
                    Logic.BindUnit.UnitAttribute.EnemyTarget = null;
                }
                mEnemy = Logic.BindUnit.UnitAttribute.EnemyTarget;
            }
            else
            {
                //  两个条件满足其中一个才能搜索目标
                //  1.盟军曾经与敌方碰撞过.
                //  2.脱离了盟军视野范围.
                if (!Logic.BindUnit.UnitAttribute.HadNearbyEnemy)
                {
                    // With no recent nearby enemy, the search runs only when NeedSearchEnemy is
                    // set. CheckEnemyVaild clears that flag each time it accepts a target.
                    if (!Logic.BindUnit.UnitAttribute.NeedSearchEnemy)
                        return;
                }
                
                //  获取视野范围.
                mRect.SetPos(Logic.BindUnit.CurPos.x, Logic.BindUnit.CurPos.z);
                // The rectangle is centred on the unit with a scale of twice the buffed vision
                // value on each axis. For example, vision 6 gives 12 by 12.
                fInt _range = Logic.BindUnit.UnitAttribute.BuffVision.FCurValue * 2;
                mRect.SetScale(_range, _range);

                //  士兵, 可以开始搜索
                if (Soldier != null && (Logic.BindUnit.UnitAttribute.HadNearbyEnemy || (!CheckEnemyVaild() && !CheckNearSreachEnemy())))
                {
                    // The flag is consumed here, so a later search needs a fresh nearby detection
                    // or NeedSearchEnemy.
                    Logic.BindUnit.UnitAttribute.HadNearbyEnemy = false;

                    mFParam.Reset();
                    mRect.SetScale(_range, _range);

                    if (AttackData != null)
                    {
                        // A unit with a minimum attack range takes the farthest matching unit
                        // beyond that range. Other units take the nearest one, with the
                        // active-shield option added.
                        if (Soldier.UnitData._unitAttackMinRange > 0f)
                        {
                            mEnemy = Mgr.Filter.SearchFarthestUnit(ref mRect, mFParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit).AddFP_UnitFiltTypes(AttackData.Prioritys).AddFP_MinRange(Soldier.UnitData._unitAttackMinRange));
                        }
                        else
                        {
                            mEnemy = Mgr.Filter.SearchNearsetUnit(ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit).AddFP_UnitFiltTypes(AttackData.Prioritys));
                        }

                        // If no enemy of a priority type was found and the close-enemy type is
                        // below 3, the search is repeated without the priority filter. Type 3
                        // keeps only priority targets.
                        if (mEnemy == null && mCloseEnemyType < 3)
                        {
                            mFParam.Reset();
                            if (Soldier.UnitData._unitAttackMinRange > 0f)
                            {
                                mEnemy = Mgr.Filter.SearchFarthestUnit(ref mRect, mFParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit).AddFP_MinRange(Soldier.UnitData._unitAttackMinRange));
                            }
                            else
                            {
                                mEnemy = Mgr.Filter.SearchNearsetUnit(ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit));
                            }
                        }
                    }
                    else
                    {
                        if (Soldier.UnitData._unitAttackMinRange > 0f)
                        {
                            mEnemy = Mgr.Filter.SearchFarthestUnit(ref mRect, mFParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit).AddFP_MinRange(Soldier.UnitData._unitAttackMinRange));
                        }
                        else
                        {
                            mEnemy = Mgr.Filter.SearchNearsetUnit(ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit));
                        }
                    }

                    // A failed search leaves EnemyTarget unchanged, although mEnemy is now null.
                    if (mEnemy != null)
                    {
                        Logic.BindUnit.UnitAttribute.EnemyTarget = mEnemy;
                        mEnemyCollider = null;
                    }
                }
                //  防御塔, 可以开始搜索
                else if (Build != null && (Logic.BindUnit.UnitAttribute.HadNearbyEnemy || (!CheckEnemyVaild() && !CheckNearSreachEnemy())))
                {
                    Logic.BindUnit.UnitAttribute.HadNearbyEnemy = false;

                    mFParam.Reset();
                    mRect.SetScale(_range, _range);

                    if (AttackData != null)
                    {
                        // Buildings always take the nearest enemy and also restrict candidates to
                        // their defense attack angle.
                        mEnemy = Mgr.Filter.SearchNearsetUnit(ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit).AddFP_FiltAngle(Build.DefenseData._unitDefenseAttackAngle).AddFP_UnitFiltTypes(AttackData.Prioritys));
                    }
                    else
                    {
                        mFParam.Reset();
                        mEnemy = Mgr.Filter.SearchNearsetUnit(ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_FiltAngle(Build.DefenseData._unitDefenseAttackAngle).AddFP_Source(Logic.BindUnit));
                    }

                    if (mEnemy != null)
                    {
                        Logic.BindUnit.UnitAttribute.EnemyTarget = mEnemy;
                        mEnemyCollider = null;
                    }
                }
            }
        }

        //  靠近卡搜索视野范围最大.
        private bool CheckNearSreachEnemy()
        {
            // Records whether any enemy team occupies the vision rectangle. The return value is
            // always true, so callers get their result only from this side effect.
            Logic.BindUnit.UnitAttribute.HadNearbyEnemy = GetNearState() != 0;

            return true;
        }

        private int GetNearState()
        {
            // Relies on S_USearchingForEnemy having set mRect to the vision rectangle before this
            // is called. mFParam is reset here and again before the next search.
            mFParam.Reset();
            mFParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID).AddFP_Source(Logic.BindUnit);
            // The manager's shared SfBaseFunc is initialised from this filter for the query and
            // cleared afterwards, so no other query may use it between Init and Clear.
            Mgr.Filter.ClearTmpObj();
            Mgr.Filter.SfBaseFunc.Init(mFParam);

            int _state = 0;
            if (Mgr.Filter.SfBaseFunc.EnemyTeamIDs != null)
            {
                // Checks each enemy team in turn and stops at the first with a non-zero rectangle
                // state. Without an enemy-team list, the filter's own TeamID is queried instead.
                for (int i = 0; i < Mgr.Filter.SfBaseFunc.EnemyTeamIDs.Count; ++i)
                {
                    _state = Logic.BindUnit.Mgr.GetRoot().SpaceList.GetTeamRectState(Mgr.Filter.SfBaseFunc.EnemyTeamIDs[i], ref mRect,
                        Mgr.Filter.SfBaseFunc);

                    if (_state != 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                _state = Logic.BindUnit.Mgr.GetRoot().SpaceList.GetTeamRectState(Mgr.Filter.SfBaseFunc.TeamID, ref mRect, Mgr.Filter.SfBaseFunc);
            }

            Mgr.Filter.SfBaseFunc.Clear();

            return _state;
        }

        //  检测敌人是否有效.
        private bool CheckEnemyVaild()
        {
            // A missing or dead owner reports the enemy as valid, which keeps the vision search
            // from running for it.
            if (Logic.BindUnit == null || Logic.BindUnit.UnitAttribute.IsDead)
                return true;

            if (mEnemy == null || mEnemy.UnitAttribute.IsDead)
                return false;

            //  追击模式.CloseEnemyType是方法的代名词
            //  敌人离开追杀范围
            if (mCloseEnemyType == 2 && (mEnemy.CurPos - Logic.BindUnit.CurPos).sqrMagnitude > MaxAttackRange * MaxAttackRange * 4)
            {
                return false;
            }
            else
            {
                if (Logic.BindUnit.UnitAttribute.EnemyTarget != null)
                {
                    //  检测目标是否在威胁范围内.
                    Vector3 _dir = (Logic.BindUnit.UnitAttribute.EnemyTarget.CurPos - Logic.BindUnit.CurPos).normalized;

                    if (Logic.BindUnit.UnitType == ScUnitType.SUT_BUILD)
                    {
                        // A building drops a target that lies outside its defense angle around its
                        // current facing.
                        if (!fVector3.InAngle(Logic.BindUnit.CurDir, _dir, Build.DefenseData._unitDefenseAttackAngle))
                            return false;
                    }

                    // A target that is now on the unit's own team is cleared, along with the
                    // cached collider.
                    if (Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.TeamID == Logic.BindUnit.UnitAttribute.TeamID)
                    {
                        mEnemyCollider = null;
                        Logic.BindUnit.UnitAttribute.EnemyTarget = null;
                        return false;
                    }
                }
                else
                {
                    // When there is no shared target, the local copies are cleared to match.
                    mEnemy = null;
                    mEnemyCollider = null;
                }

                //  制造模式
                if (Logic.BindUnit.uTeamId / 10 == 1 && mSourceTeamID != Logic.BindUnit.uTeamId)
                {
                    // Integer division makes this apply to team IDs 10 to 19. Such a unit whose
                    // team differs from the one recorded on its first Update never keeps a target.
                    return false;
                }

                // Accepting the target clears NeedSearchEnemy, which stops further vision searches
                // until HadNearbyEnemy or this flag is set again.
                Logic.BindUnit.UnitAttribute.NeedSearchEnemy = false;

                return true;
            }
        }
        //  获取AOE需要攻击的目标.
        private ScUnit GetSplashEnemy()
        {
            // Only a soldier with army type 5 or a building with defense type 200 uses splash
            // targets. A unit with neither attribute also passes these checks.
            if (Soldier != null)
            {
                if (Soldier.UnitData._unitArmyType != 5)
                    return null;
            }

            if (Build != null)
            {
                if (Build.DefenseData._unitDefenseType != 200)
                    return null;
            }

            if (Logic.BindUnit.UnitAttribute.EnemyTarget == null)
                return null;

            
            mSearchRect.SetPos(Logic.BindUnit.UnitAttribute.EnemyTarget.CurPos.x, Logic.BindUnit.UnitAttribute.EnemyTarget.CurPos.z);
            // Candidates are enemy colliders in a rectangle of scale 2 by 2 centred on the current
            // target.
            mSearchRect.SetScale(2f, 2f);
            mSFiltParam.Reset();
            mSFiltParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID);

            List<ScCollider> _all = Logic.BindUnit.UnitMgr.Filter.SearchCollidersEx(ref mSearchRect, mSFiltParam);
            if (_all == null)
                return null;

            // One collider is picked using the root's random source. The equality check returns
            // null for an empty list, where index 0 equals Count.
            int _i = Logic.BindUnit.UnitMgr.GetRoot().Random.Range(0, _all.Count);
            if (_i == _all.Count)
                return null;

            return _all[_i].HoldObj;
        }

        private void S_USearchingForSkill(float _dt)
        {
            //  如果敌人不存在或者已经死亡
            if (Logic.BindUnit.UnitAttribute.EnemyTarget == null
                    || Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.IsDead)
            {
                // For a dead or missing target, the local copies are cleared and nothing else
                // happens this tick.
                mEnemy = null;
                mEnemyCollider = null;
            }
            else if (Logic.BindUnit.UnitAttribute.InFrieState.BCurValue)
            {
                // While InFrieState is on, a soldier leaves attack state and stops without firing.
                if (Soldier != null)
                {
                    Soldier.AttackState = false;
                    Soldier.StopMove();
                }
            }
            else
            {
                if (mEnemyCollider == null)
                {
                    // The aim point is the target's collider nearest to the unit, cached until the
                    // target changes. Its Bound X and Y become world x and z.
                    mEnemyCollider = Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.GetNearestCollider(Logic.BindUnit.CurPos);
                }

                fVector3 _point = new fVector3(mEnemyCollider.Bound.X, 0, mEnemyCollider.Bound.Y);

                fVector3 _dir = _point - Logic.BindUnit.CurPos;

                fVector3 _tdir = _dir.normalized;

                if (Build != null)
                {
                    // Buildings turn toward the aim point every tick, before any skill is checked.
                    Logic.BindUnit.SetTargetDir(_tdir, false);
                }

                //  移动.
                if (Soldier != null)
                {
                    // A soldier attribute with no Mover fires from where it stands. A carrier may
                    // first have to line up. Then every ready skill launches, and the method
                    // returns without running the range-based loop below.
                    if (Soldier.Mover == null)
                    {
                        if (Logic.BindUnit.UnitType == ScUnitType.SUT_CARRIER)
                        {
                            switch ((ScUnitAttackRotateType)Soldier.UnitData._unitAttackRotateType)
                            {
                                case ScUnitAttackRotateType.ART_ROTATE_DIR:
                                    // For ART_ROTATE_DIR, a target outside the attack angle of the
                                    // current target direction blocks firing, and the target
                                    // direction is reset to the current facing.
                                    if (!fVector3.InAngle(Logic.BindUnit.TargetDir, _tdir, Soldier.UnitData._unitAttackAngle))
                                    {
                                        Logic.BindUnit.SetTargetDir(Logic.BindUnit.CurDir, false);
                                        return;
                                    }
                                    break;
                                //  如果超出范围,就不转.
                                case ScUnitAttackRotateType.ART_ROTATE_TARGET:
                                    // For ART_ROTATE_TARGET, when InAngle passes with angle 1 the
                                    // aim snaps to the target. Otherwise, a target inside the
                                    // first attack radius blocks firing this tick.
                                    if (fVector3.InAngle(Logic.BindUnit.TargetDir, _tdir, new fInt(1)))
                                    {
                                        Logic.BindUnit.SetTargetDir(_tdir, false);
                                    }
                                    else
                                    {
                                        if (Logic.BindUnit.UnitAttribute.BuffAttackRadiuss.Count != 0)
                                        {
                                            fInt _r = Logic.BindUnit.UnitAttribute.BuffAttackRadiuss[0].FCurValue;
                                            if (_dir.sqrMagnitude < _r * _r)
                                                return;
                                        }
                                    }
                                    break;
                            }
                        }

                        //攻击效果
                        //需要执行
                        for (int i=0, imax=Logic.BindUnit.UnitAttribute.SkillOperators.Count;i<imax; ++i)
                        {
                            // Operators are tried in index order, and the first one still running
                            // ends the tick so later skills wait for it. BuffAttackRadiuss must
                            // hold an entry at each operator index.
                            mCurSelectSkill = Logic.BindUnit.UnitAttribute.SkillOperators[i];
                            if (mCurSelectSkill != null)
                            {
                                if (!mCurSelectSkill.isDone())
                                    return;
                                //  检测技能可用性.
                                if (mCurSelectSkill.isReady(0, 1, Logic.BindUnit.UnitAttribute.BuffAttackRadiuss[i].FCurValue) == 1)
                                {
                                    //  发射
                                    mCurSelectSkill.Launch(Logic.BindUnit, Logic.BindUnit.CurPos, _point, Logic.BindUnit.TargetDir, i, Logic.BindUnit.UnitAttribute.EnemyTarget);
                                    if (Soldier != null) {
                                        Soldier.AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_ATTACK);
                                    }
                                }
                            }
                        }
                        return;
                    }

                    // With a Mover, a soldier unit faces the target only while standing still, so
                    // moving keeps its travel direction.
                    if (Logic.BindUnit.UnitType == ScUnitType.SUT_SOLDIER)
                    {
                        if (!Soldier.Mover.isMoving)
                        {
                            Logic.BindUnit.SetCurDir(_tdir, false);
                        }
                    }
                    else if (Logic.BindUnit.UnitType == ScUnitType.SUT_CARRIER)
                    {
                        switch ((ScUnitAttackRotateType)Soldier.UnitData._unitAttackRotateType)
                        {
                            case ScUnitAttackRotateType.ART_ROTATE_DIR:
                                // For ART_ROTATE_DIR with a Mover, the facing slerps toward the
                                // target by dt × RotationSpeed × 0.01 × MoveSpeed × 0.2 each tick.
                                // For example, 0.1 × 100 × 0.01 × 5 × 0.2 = 0.1. Firing waits
                                // until the target lies within the attack angle.
                                if (!fVector3.InAngle(Logic.BindUnit.TargetDir, _tdir, Soldier.UnitData._unitAttackAngle))
                                {
                                    //  旋转到角度.
                                    Logic.BindUnit.SetCurDir(Vector3.Slerp(Logic.BindUnit.TargetDir, _tdir, _dt * Soldier.Mover.RotationSpeed * 0.01f * Soldier.Mover.MoveSpeed * 0.2f), true);
                                    //角度旋转完毕之前.不允许射击.
                                    Logic.BindUnit.SetTargetDir(Logic.BindUnit.CurDir, false);
                                    return;
                                }
                                break;
                            //  如果超出范围,就不转.
                            case ScUnitAttackRotateType.ART_ROTATE_TARGET:
                                // For ART_ROTATE_TARGET with a Mover, a target that is out of line
                                // but inside the first attack radius makes the aim move toward it
                                // by dt × max(0.1, attack angle). The carrier then stops and skips
                                // firing this tick.
                                if (fVector3.InAngle(Logic.BindUnit.TargetDir, _tdir, new fInt(1)))
                                {
                                    Logic.BindUnit.SetTargetDir(_tdir, false);
                                }
                                else
                                {
                                    if (Logic.BindUnit.UnitAttribute.BuffAttackRadiuss.Count != 0)
                                    {
                                        fInt _r = Logic.BindUnit.UnitAttribute.BuffAttackRadiuss[0].FCurValue;
                                        if (_dir.sqrMagnitude < _r * _r)
                                        {
                                            //  偏移.
                                            Logic.BindUnit.SetTargetDir(Vector3.MoveTowards(Logic.BindUnit.TargetDir, _tdir, _dt * Mathf.Max(0.1f, Soldier.UnitData._unitAttackAngle)), true);
                                            Soldier.StopMove();
                                            return;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    
                }

                //  根据技能来进行攻击.
                for (int i = 0, imax = Logic.BindUnit.UnitAttribute.SkillOperators.Count;i<imax;++i )
                {
                    mCurSelectSkill = Logic.BindUnit.UnitAttribute.SkillOperators[i];
                    if (mCurSelectSkill != null)
                    {
                        if (!mCurSelectSkill.isDone())
                            return;

                        // isReady gets the squared distance to the aim point and this index's
                        // radius. A result of 1 means fire, and bit 4 in any other result is read
                        // below as a cue to close in.
                        int _r = 4;
                        fInt _dr = Logic.BindUnit.UnitAttribute.BuffAttackRadiuss[i].FCurValue;
                        //  不需要转向的技能会直接攻击.
                        _r = mCurSelectSkill.isReady(_dir.sqrMagnitude, 1, _dr);

                        if (_r == 1)
                        {
                            if (Soldier != null)
                            {
                                // Attack state and stopping are set before the standby check, so a
                                // soldier that is not in standby still halts even though it does
                                // not launch this tick.
                                Soldier.AttackState = true;
                                Soldier.StopMove();
                            }
                            
                            if (Soldier != null && !Soldier.IsStandby && Logic.BindUnit.UnitType == ScUnitType.SUT_SOLDIER)
                            {
                                //  由士兵动作结束后.会同时开始攻击,移动.这样该AI就结束了
                                return;
                            }

                            //  发射
                            mCurSelectSkill.Launch(Logic.BindUnit, Logic.BindUnit.CurPos, _point, Logic.BindUnit.TargetDir, i, Logic.BindUnit.UnitAttribute.EnemyTarget);
                            if (Soldier != null)
                            {
                                Soldier.AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_ATTACK);
                            }
                        }
                        //  接近敌人
                        else
                        {
                            if (Soldier != null)
                            {
                                Soldier.AttackState = false;

                                // With point-fire targets active, or with chase type 2, the unit
                                // keeps pursuing. If bit 4 is set, the soldier moves to the
                                // target's position; otherwise it stops.
                                if ((Logic.BindUnit.UnitAttribute.BuffPointFireState.BCurValue && ((ScUnitMgr)Logic.BindUnit.Mgr).PointFireTargets.Count != 0) || mCloseEnemyType == 2)
                                {
                                    if ((_r & 4) == 4)
                                    {
                                        Soldier.Move2Point(Logic.BindUnit.UnitAttribute.EnemyTarget.CurPos);
                                    }
                                    else
                                        Soldier.StopMove();
                                }
                                else
                                {
                                    // Otherwise, a soldier unit out of reach gives up its target
                                    // so a later search can pick another.
                                    if (Logic.BindUnit.UnitType == ScUnitType.SUT_SOLDIER)
                                    {
                                        Logic.BindUnit.UnitAttribute.EnemyTarget = null;
                                        mEnemyCollider = null;
                                        return;
                                    }

                                    // Other units stop. If bit 4 keeps appearing for 0.25 s of
                                    // accumulated ticks, the target is dropped and the timer reset
                                    // to -1. With ticks of 0.1, it is dropped on the third such
                                    // tick.
                                    Soldier.StopMove();
                                    if ((_r & 4) == 4)
                                    {
                                        if (Logic.BindUnit.UnitAttribute.EnemyTarget != null)
                                        {
                                            //  载具的攻击态需要单独控制.
                                            if (mCarrierAttackMovedTime < 0f)
                                            {
                                                mCarrierAttackMovedTime = 0f;
                                            }

                                            mCarrierAttackMovedTime += _dt;
                                            if (mCarrierAttackMovedTime >= 0.25f)
                                            {
                                                Logic.BindUnit.UnitAttribute.EnemyTarget = null;
                                                mEnemyCollider = null;
                                                mCarrierAttackMovedTime = -1f;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void Update(float _dt)
        {
            // Nothing runs while attack is disabled, including the team bookkeeping below.
            if (!Logic.BindUnit.UnitAttribute.EnableAttackState.BCurValue)
                return;

            // Recorded once, on the first enabled tick. CheckEnemyVaild uses it for teams 10 to
            // 19.
            if (mSourceTeamID < 0)
                mSourceTeamID = Logic.BindUnit.uTeamId;

            // A team change clears the current target, which may now be an ally. The enemy search
            // must run before the skill step so that firing uses this tick's target.
            if (mPreTeamID != Logic.BindUnit.uTeamId)
            {
                mEnemy = null;
                mEnemyCollider = null;
                Logic.BindUnit.UnitAttribute.EnemyTarget = null;
                mPreTeamID = Logic.BindUnit.uTeamId;
            }

            //  搜索敌人
            S_USearchingForEnemy(_dt);
            //  搜索技能.
            S_USearchingForSkill(_dt);
        }
    }
}
