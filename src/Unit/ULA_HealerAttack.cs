/*
 * Per-tick targeting and attack AI. Update returns unless attacking is enabled and drops the
 * target when the unit's team ID changes. S_USearchingForEnemy may then pick a new EnemyTarget in
 * a vision-sized box through the filter's 4Healer searches. S_USearchingForSkill aims at one
 * collider of that target and launches, moves or stops. Both steps share mEnemy, mEnemyCollider
 * and the unit's EnemyTarget, HadNearbyEnemy and NeedSearchEnemy flags, which CheckEnemyVaild also
 * changes while it tests.
 */
using UnityEngine;
using Bravetec.Skill;
using Bravetec.QuadSpace;
using Bravetec.Util;

namespace Bravetec.Unit
{
    public class ULA_HealerAttack_Data : ScLogicAIData
    {

    }

    public class ULA_HealerAttack : ScAI
    {
        ScQuadRect mRect = new ScQuadRect();
        ScUnitFilter.ScUnitFiltParam mFParam = new ScUnitFilter.ScUnitFiltParam();
        ScUnit mEnemy = null;

        Fixedpoint.fInt mMaxAttackRange = -1;

        /// <summary>
        /// Computed lazily as the largest _wAttackRange among skill operators whose data is
        /// ScSkillWeaponData, for example ranges 3 and 5 give 5; while no such range is 0 or more
        /// the value stays -1 and the scan repeats on each read.
        /// </summary>
        public Fixedpoint.fInt MaxAttackRange
        {
            get
            {
                if (mMaxAttackRange < 0)
                {
                    ScSkillWeaponData tempData;
                    IScSkillOperator iso;
                    for (int i = 0, len = Logic.BindUnit.UnitAttribute.SkillOperators.Count; i < len; ++i)
                    {
                        iso = Logic.BindUnit.UnitAttribute.SkillOperators[i];
                        if (iso != null)
                        {
                            tempData = iso.GetData() as ScSkillWeaponData;
                            if (tempData != null)
                            {
                                //只需要寻找最远攻击距离
                            if (mMaxAttackRange < tempData._wAttackRange) mMaxAttackRange = tempData._wAttackRange;
                            }
                        }
                    }
                }
                return mMaxAttackRange;
            }
        }

        int mSourceTeamID = -1;
        int mPreTeamID = -1;
        IScSkillOperator mCurSelectSkill = null;
        public ULA_HealerAttack(ScAIer _aier, ScAIBase data) : base(_aier, data) { }

        ScULogic mLogic = null;

        public ScULogic Logic
        {
            get
            {
                if (mLogic == null) mLogic = mAIer.Entity as ScULogic;
                return mLogic;
            }
        }


        ScSoldierAttribute mSoldier = null;
        ScUnitMgr _mgr = null;
        public ScUnitMgr Mgr
        {
            get
            {
                if (_mgr == null)
                {
                    if (Logic == null || Logic.BindUnit == null) return null;
                    _mgr = Logic.Mgr.GetRoot().UnitMgr;
                }
                return _mgr;
            }
        }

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

        ScCollider mEnemyCollider = null;
        protected override void OnEnable()
        {
            base.OnEnable();
        }

        void S_USearchingForEnemy(float _dt)
        {
            // With no nearby-target flag and no request to search, the whole step is skipped.
            if (!Logic.BindUnit.UnitAttribute.HadNearbyEnemy)
            {
                if (!Logic.BindUnit.UnitAttribute.NeedSearchEnemy) return;
            }
            mRect.SetPos(Logic.BindUnit.CurPos.x, Logic.BindUnit.CurPos.z);
            // The box scale is twice the current vision value, for example vision 4 gives a scale
            // of 8, centred on the unit's x and z.
            Fixedpoint.fInt r = Logic.BindUnit.UnitAttribute.BuffVision.FCurValue * 2;
            mRect.SetScale(r, r);
            // Evaluation order matters: the search runs this tick only if HadNearbyEnemy was
            // already true; otherwise an invalid target makes CheckNearSreachEnemy refresh
            // HadNearbyEnemy and return true, which makes the condition false, so the search
            // happens on a later tick.
            if (Soldier != null && (Logic.BindUnit.UnitAttribute.HadNearbyEnemy || (!CheckEnemyVaild() && !CheckNearSreachEnemy())))
            {
                Logic.BindUnit.UnitAttribute.HadNearbyEnemy = false;
                mFParam.Reset();
                mRect.SetScale(r, r);
                // A positive minimum attack range switches to the farthest-unit search with that
                // minimum; otherwise the nearest-unit search also passes the active-shield filter.
                if (Soldier.UnitData._unitAttackMinRange > 0)
                {
                    mEnemy = Logic.Mgr.GetRoot().UnitMgr.Filter.SearchFarthestUnit4Healer(ref mRect,
                        mFParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID, false)
                            .AddFP_Source(Logic.BindUnit).AddFP_MinRange(Soldier.UnitData._unitAttackMinRange).AddFP_SearchType(ScUnitType.SUT_SOLDIER));
                }
                else
                {
                    mEnemy = Logic.Mgr.GetRoot().UnitMgr.Filter.SearchNearsetUnit4Healer(ref mRect,
                        mFParam.AddFP_ActiveShield(true).AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID, false).AddFP_Source(Logic.BindUnit).AddFP_SearchType(ScUnitType.SUT_SOLDIER));
                }
                // When nothing is found EnemyTarget keeps its old value; a new target clears the
                // cached collider so the skill step picks a fresh one.
                if (mEnemy != null)
                {
                    Logic.BindUnit.UnitAttribute.EnemyTarget = mEnemy;
                    mEnemyCollider = null;
                }
            }

        }

        /// <summary>
        /// Always returns true; its effect is to store in HadNearbyEnemy whether the team-rect
        /// probe reported a non-zero state.
        /// </summary>
        bool CheckNearSreachEnemy()
        {
            Logic.BindUnit.UnitAttribute.HadNearbyEnemy = GetNearState() != 0;
            return true;
        }

        int GetNearState()
        {
            mFParam.Reset();
            mFParam.AddFP_FiltEnemy(Logic.BindUnit.UnitAttribute.TeamID, false)
                .AddFP_Source(Logic.BindUnit)
                .AddFP_SearchType(ScUnitType.SUT_SOLDIER);
            // SfBaseFunc is a shared filter object on the unit manager's Filter, so it is
            // initialized with this parameter set just for this query and cleared straight after.
            Mgr.Filter.SfBaseFunc.Init(mFParam);
            int state = Logic.BindUnit.Mgr.GetRoot().SpaceList.GetTeamRectState(Mgr.Filter.SfBaseFunc.TeamID, ref mRect, Mgr.Filter.SfBaseFunc);
            Mgr.Filter.SfBaseFunc.Clear();
            return state;
        }

        bool CheckEnemyVaild()
        {
            if (Logic.BindUnit == null || Logic.BindUnit.UnitAttribute.IsDead) return true;
            if (mEnemy == null || mEnemy.UnitAttribute.IsGood) return false;
            // Squared distances avoid a square root: the target is dropped beyond twice
            // MaxAttackRange, for example range 5 gives a limit of 100, that is 10 units.
            if ((mEnemy.CurPos - Logic.BindUnit.CurPos).sqrMagnitude > MaxAttackRange * MaxAttackRange * 4)
            {
                return false;
            }

            if (Logic.BindUnit.UnitAttribute.EnemyTarget != null)
            {
                // The current EnemyTarget is kept only while its TeamID matches the unit's own;
                // otherwise the target and collider are cleared.
                if (Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.TeamID != Logic.BindUnit.UnitAttribute.TeamID)
                {
                    mEnemyCollider = null; 
                    Logic.BindUnit.UnitAttribute.EnemyTarget = null; 
                    return false;
                } 
            }
            else
            {
                mEnemy = null;
                mEnemyCollider = null;
            }

            //检查是否被克隆，克隆出来的怪只攻击自己的目标
            if (Logic.BindUnit.uTeamId / 10 == 1)
            {
                // Integer division makes this branch apply to uTeamId 10 to 19; such a unit counts
                // as invalid once its team differs from the one captured on its first Update.
                if (mSourceTeamID != Logic.BindUnit.uTeamId)
                {
                    return false;
                }
            }

            // Reaching here means the target still holds, so no search is requested unless
            // HadNearbyEnemy is set again.
            Logic.BindUnit.UnitAttribute.NeedSearchEnemy = false;
            return true;
        }

        void S_USearchingForSkill(float _dt)
        {
            if (Logic.BindUnit.UnitAttribute.EnemyTarget == null || Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.IsGood)
            {
                mEnemy = null;
                mEnemyCollider = null;
                return;
            }
            if (mEnemyCollider == null)
            {
                // Range on ints is inclusive, so Count - 1 makes every collider eligible; the draw
                // uses the root's shared ScRandom and is logged in its mRecord, and the collider
                // is kept until something clears mEnemyCollider.
                mEnemyCollider = Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.Collider[
                    Mgr.GetRoot().Random.Range(0, Logic.BindUnit.UnitAttribute.EnemyTarget.UnitAttribute.Collider.Count - 1)
                    ];
            }

            // The collider bound's X and Y become world x and z at height 0; the squared length of
            // the offset is the squared distance passed to isReady.
            Fixedpoint.fVector3 colPos = new Fixedpoint.fVector3(
                mEnemyCollider.Bound.X, 0, mEnemyCollider.Bound.Y);
            Fixedpoint.fVector3 aimTDir = colPos - Logic.BindUnit.CurPos;
            Fixedpoint.fVector3 tdir = aimTDir.normalized;

            if (Soldier != null)
            {
                // With no mover, each ready skill is fired with a squared distance of 0 and the
                // method returns, so the move and stop logic below never runs for such a unit.
                if (Soldier.Mover == null)
                {
                    for (int i = 0, len = Logic.BindUnit.UnitAttribute.SkillOperators.Count; i < len; i++)
                    {
                        mCurSelectSkill = Logic.BindUnit.UnitAttribute.SkillOperators[i];
                        if (mCurSelectSkill != null)
                        {
                            if (!mCurSelectSkill.isDone()) return;

                            if (mCurSelectSkill.isReady(0, 1, Logic.BindUnit.UnitAttribute.BuffAttackRadiuss[i].FCurValue) == 1)
                            {
                                mCurSelectSkill.Launch(Logic.BindUnit, Logic.BindUnit.CurPos, colPos,
                                    Logic.BindUnit.TargetDir, i, Logic.BindUnit.UnitAttribute.EnemyTarget);
                                if (Soldier != null)
                                {
                                    Soldier.AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_ATTACK);
                                }
                            }
                        }
                    }
                    return;
                }
                else
                {
                    if (Logic.BindUnit.UnitType == ScUnitType.SUT_SOLDIER)
                    {
                        if (!Soldier.Mover.isMoving)
                            Logic.BindUnit.SetCurDir(tdir, false);
                    }
                }
            }
            for (int i = 0, len = Logic.BindUnit.UnitAttribute.SkillOperators.Count; i < len; i++)
            {
                mCurSelectSkill = Logic.BindUnit.UnitAttribute.SkillOperators[i];
                if (mCurSelectSkill != null)
                {
                    if (!mCurSelectSkill.isDone()) return;
                    int skillState = 4;
                    // BuffAttackRadiuss is indexed in step with SkillOperators, so it needs at
                    // least as many entries.
                    Fixedpoint.fInt tAttackRadius = Logic.BindUnit.UnitAttribute.BuffAttackRadiuss[i].FCurValue;

                    skillState = mCurSelectSkill.isReady(aimTDir.sqrMagnitude, 1, tAttackRadius);
                    // A result of 1 means fire; any other result with bit 0x4 set, such as 4 or 5,
                    // sends the soldier toward the target, and the rest stop it.
                    if (skillState == 1)
                    {
                        if (Soldier != null)
                        {
                            Soldier.AttackState = true;
                            Soldier.StopMove();
                        }
                        // A moving soldier is halted and marked attacking, but the launch waits
                        // for a later tick when it reports standby.
                        if (Soldier != null && !Soldier.IsStandby && Logic.BindUnit.UnitType == ScUnitType.SUT_SOLDIER)
                        {
                            return;
                        }
                        mCurSelectSkill.Launch(Logic.BindUnit, Logic.BindUnit.CurPos, colPos,
                            Logic.BindUnit.TargetDir, i, Logic.BindUnit.UnitAttribute.EnemyTarget);
                        if (Soldier != null)
                        {
                            Soldier.AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_ATTACK);
                        }
                    }
                    else
                    {
                        if (Soldier != null)
                        {
                            Soldier.AttackState = false;
                            if ((skillState & 0x4) == 0x4)
                            {
                                Soldier.Move2Point(Logic.BindUnit.UnitAttribute.EnemyTarget.CurPos);
                            }
                            else
                                Soldier.StopMove();
                        }
                    }
                }
            }
        }

        public override void Update(float _dt)
        {
            if (!Logic.BindUnit.UnitAttribute.EnableAttackState.BCurValue) return;
            // Captured once, before the team-change check, so the first tick also resets the
            // target because mPreTeamID starts at -1.
            if (mSourceTeamID < 0) mSourceTeamID = Logic.BindUnit.uTeamId;
            if (mPreTeamID != Logic.BindUnit.uTeamId)
            {
                mEnemy = null; mEnemyCollider = null; Logic.BindUnit.UnitAttribute.EnemyTarget = null; mPreTeamID = Logic.BindUnit.uTeamId;
            }
            S_USearchingForEnemy(_dt);
            S_USearchingForSkill(_dt);
        }
    }
}
