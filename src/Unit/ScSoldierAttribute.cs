/*
 * Holds the combat state of soldier and carrier units and advances it every tick. Update runs
 * skills and AI only while the unit is neither broken nor stunned. UpdateUnitAttribute then
 * handles, in order, stun, the break timer, forced movement, ordinary movement, the standby timer,
 * cover behaviour and event actions. Max HP, weapon coefficient and defense come from the unit
 * data adjusted by battle-start bonuses, and team 1 skips the team adjustment term. Breaks fire as
 * HP falls through thresholds listed in the unit data, one threshold at a time. The mover is
 * fetched lazily from the unit's first AI slot, and colliders are registered per team in the space
 * list, then moved only after a noticeable change of position.
 */
using Bravetec;
using System;
using System.Collections.Generic;
using Bravetec.QuadSpace;
using Bravetec.Skill;
using Fixedpoint;

namespace Bravetec.Unit
{
    /// <summary>
    /// 小兵模型属性
    /// </summary>
    public class ScSoldierAttribute : ScUnitAttribute
    {
        private fVector3 mTargetPathPosition;
        /// <summary>
        /// Scratch vector reused by RegisterQuadSpace and UpdateQuadSpace to compute collider
        /// centres.
        /// </summary>
        private fVector3 tmp = fVector3.zero;
        /// <summary>
        /// Type of the most recent hit, recorded by UpdateHitinfoMsg and read by OnDead to pick the
        /// death animation.
        /// </summary>
        private ScHitType mHitType;

        
        /// <summary>
        /// A carrier takes the requested source state unless it is SUAS_RUN, in which case
        /// AnimState is left as it was; the default SUAS_None is passed through for carriers too.
        /// Other units show SUAS_STANDBY while they have an enemy target or are in cover, and
        /// SUAS_IDLE otherwise.
        /// </summary>
        public override void AnimStateToIdle(ScUnitAnimState source = ScUnitAnimState.SUAS_None)
        {
            if (this.mUnit.UnitType == ScUnitType.SUT_CARRIER) 
            {
                if (source != ScUnitAnimState.SUAS_RUN)
                    this.AnimState = ScUAnimStateValue.State2Value(source);
            }
            else if (this.EnemyTarget != null || mIsShieldState) 
                this.AnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_STANDBY);
            else this.AnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_IDLE);
        }

        #region standby doms
        /// <summary>
        /// 高级动画状态
        /// </summary>
        public int AdvancedAnimState = -1;

        private bool mIsStandby = false;//待命状态
        /// <summary>
        /// Shared timer that counts toward mStandbyTotalTime while entering standby and toward
        /// mExitStandbyTotalTime while leaving it; it is zeroed on each transition.
        /// </summary>
        private fInt mStandbyTime = -1.0f;//基础待命秒数
        /// <summary>
        /// Random entry delay between 0.5 and 0.8 seconds, drawn once per entry attempt; -1 means
        /// not yet drawn.
        /// </summary>
        private fInt mStandbyTotalTime = -1.0f;//待命状态秒数
        /// <summary>
        /// Random exit delay between 1 and 3 seconds, drawn once the target is lost while in
        /// standby; -1 means not yet drawn.
        /// </summary>
        private fInt mExitStandbyTotalTime = -1.0f;//退出待命状态秒数
        /// <summary>
        /// Grows only while mIsStandby is set and is zeroed by ResetStandby.
        /// </summary>
        private fInt mStandbyDuration = 0.0f;//已经待命时间


        public fInt StandbyDuration
        {
            get
            {
                return this.mStandbyDuration;
            }
        }

        public bool IsStandby
        {
            get
            {
                return this.mIsStandby;
            }
        }
		
        /// <summary>
        /// Works in two phases. With an enemy target, time builds up until the drawn entry delay
        /// passes, and then standby starts. Without a target, a second drawn delay must pass before
        /// standby is cleared. Example: with the entry delay drawn as 0.6 and ticks of 0.25, the
        /// timer reads 0.25, 0.5, 0.75, so standby starts on the third tick and the timer is
        /// zeroed.
        /// </summary>
        private void UpdateStatndby(float _dt)
		{
            if (this.EnemyTarget != null && !this.mIsStandby)
            {
                //初次进入待命临界值
                if (mExitStandbyTotalTime > 0.0f)
                {
                    // An exit delay left over from an interrupted exit is discarded and the shared
                    // timer zeroed, so exit progress does not count toward entry.
                    mExitStandbyTotalTime = -1.0f;
                    mStandbyTime = 0.0f;
                }
                if (mStandbyTotalTime < 0.0f)
				{
                    mStandbyTotalTime = mUnit.Mgr.GetRoot().Random.Range(0.5f, 0.8f);
				}
                mStandbyTime += _dt;
                if (mStandbyTime >= mStandbyTotalTime)
                {

                    // Clearing the drawn delay makes the next entry attempt draw a fresh one.
                    mStandbyTotalTime = -1.0f;
                    this.mIsStandby = true;
                    mStandbyTime = 0.0f;
                }

                // Entry progress survives only on ticks whose AnimState is SUAS_STANDBY; any other
                // state clears the timer and the standby flag, including a flag set earlier in
                // this same tick.
                if (!(this.AnimState == ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_STANDBY)))
                {
                    ResetStandby();
                }
            }
            
            if (this.mIsStandby) 
            {
                mStandbyDuration += _dt;
            }
			
            //退出待命状态临界值
            if (this.EnemyTarget == null && mIsStandby)
            {
                if (mExitStandbyTotalTime < 0.0f)
                {
                    mExitStandbyTotalTime = mUnit.Mgr.GetRoot().Random.Range(1.0f, 3.0f);
                }
               
                // The timer continues from its value when entry completed, which is 0.
                mStandbyTime += _dt;
                if (mStandbyTime >= mExitStandbyTotalTime)
                {
                    mExitStandbyTotalTime = -1.0f;
                    this.ResetStandby();
                    mStandbyTime = 0.0f;
                }
            }
		}

        /// <summary>
        /// Clears the standby flag, its elapsed duration and the shared timer, but keeps any entry
        /// or exit delay already drawn.
        /// </summary>
        public void ResetStandby()
        {
            this.mStandbyDuration = 0.0f;
            this.mIsStandby = false;
            this.mStandbyTime = 0.0f;
        }
        #endregion
        
        #region Shield Doms
        public bool isShieldState {get{return mIsShieldState;}}

        /// <summary>
        /// 设置掩体
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="node"></param>
        /// 
        public void SetShielder(ScUnit unit, ScSlotNode node = null, int buff_id = -1)
        {
            // Switching to a different cover, or passing null, first drops the old cover link, and
            // if the unit was in cover it restores steering and AI. SetShielder(null) therefore
            // only releases cover.
            if (mTargetShielder != null && mTargetShielder != unit)
            {
                ExitShieldState();
            }
            // Only building units can serve as cover, and a unit without a mover cannot take it.
            if (unit == null) return;
            if (unit.UnitType != ScUnitType.SUT_BUILD) return;
            if (Mover == null) return;
            mTargetShielder = unit;
            mSlotNode = node;
            mIsShieldState = true;
            // With no skill operators, the cover buff is created with zero anti-defense,
            // coefficient and damage type. Otherwise these values come from the first skill's
            // weapon data and the bonus-adjusted weapon coefficient. The returned buff id is kept
            // for ExitShield.
            if (mUnit.UnitAttribute.SkillOperators.Count == 0)
            {
                this.mShieldBuffType = mUnit.Mgr.GetRoot().SkillMgr.CreateBuff(buff_id, mUnit, 0, 0.0f, 0, 0.0f, -1);
            }
            else
            {
                this.mShieldBuffType = mUnit.Mgr.GetRoot().SkillMgr.CreateBuff(buff_id, mUnit, ((ScSkillWeaponData)mUnit.UnitAttribute.SkillOperators[0].GetData())._wAntiDefense, this.UnitAttributeWeaponCoef, ((ScSkillWeaponData)mUnit.UnitAttribute.SkillOperators[0].GetData())._wDamageType, 0.0f, -1);
            }
            // Taking cover drops any standby progress.
            ResetStandby();
        }

        /// <summary>
        /// Removes the cover buff and asks the cover building to free this unit's node. The cover
        /// fields and flag are not changed here; ExitShieldState changes them.
        /// </summary>
        public void ExitShield()
        {
            if (!mIsShieldState) return;
            if (this.mTargetShielder == null) return;
            if (mShieldBuffType != -1)
            {
                ClearBuff(mShieldBuffType);
            }
            this.mTargetShielder.BuildAttribulte.RemoveHolder4Node(mUnit);
        }

        /// <summary>
        /// Always drops the cover references. The move toward the slot is stopped, and steering and
        /// AI are restored, only if the unit was actually in cover.
        /// </summary>
        private void ExitShieldState()
        {
            this.mTargetShielder = null;
            this.mSlotNode = null;

            if (mIsShieldState)
            {
                this.mIsShieldState = false;
                if (this.Mover != null)
                {
                    if (this.Mover.isMoving) this.Mover.StopMove();
                    Mover.EnableSteer(true);
                }
                if (this.mLogicAI != null)
                {
                    if (! mLogicAI.AIer.IsAIUpdating) mLogicAI.AIer.ActiveAI();
                }
            }
        }

        /// <summary>
        /// While in cover, a missing or dead cover building ends cover. Otherwise, once every skill
        /// is done, the unit walks to the slot with steering off and AI paused. On arrival it is
        /// held in place with AI resumed, facing the slot's forward direction when it has no enemy.
        /// </summary>
        public void UpdateShieldState(float _dt)
        {
            if (!mIsShieldState) return;
            if (this.mTargetShielder == null || this.mTargetShielder.UnitAttribute.IsDead)
            {
                ExitShieldState();
            }
            else
            {
                // No cover movement is issued while a skill is still running.
                if (!mSkillAllDone)
                {
                    return;
                }
                if (this.Mover != null)
                {
                    // Move2Point is issued again unless the current path target is already the
                    // slot point and the end has been reached, so it repeats on every tick while
                    // the unit is still on its way.
                    if (!(this.Mover.CurPathTarget.Type == ScUnitMove.MTarget.MTargetType.MTT_POINT && this.Mover.CurPathTarget.TargetPosition == mSlotNode.Pos) || !Mover.IsReachEnd)
                    {
                        this.Mover.CanMoved = true;
                        Mover.EnableSteer(false);
                        Mover.Move2Point(mSlotNode.Pos);
                        if (mLogicAI.AIer.IsAIUpdating) mLogicAI.AIer.InactiveAI();
                    }
                    else
                    {
                        if (EnemyTarget == null)
                        {
                            mUnit.SetCurDir(mSlotNode.Forward);
                        }

                        this.Mover.CanMoved = false;
                        Mover.EnableSteer(false);
                        if (!mLogicAI.AIer.IsAIUpdating) mLogicAI.AIer.ActiveAI();
                    }
                }
            }
        }
		
        #endregion

        /// <summary>
        /// Building used as cover; null when the unit is not in cover.
        /// </summary>
        private ScUnit mTargetShielder = null;
        /// <summary>
        /// Slot on the cover building that gives the position to hold and the direction to face.
        /// </summary>
        private ScSlotNode mSlotNode = null;
        private bool mIsShieldState = false;
        /// <summary>
        /// Buff id returned by CreateBuff when cover was taken; -1 means no buff to clear.
        /// </summary>
        private int mShieldBuffType = -1;
        private ScUnitData mUnitData = null;

        public ScUnitData UnitData
        {
            get
            {
                // Cached on first access. If the cast to ScUnitData yields null, it is tried again
                // on the next access.
                if (mUnitData == null) mUnitData = mUnit.Data as ScUnitData;
                return mUnitData;
            }
        }

        /// <summary>
        /// Without battle-start bonus info the raw data value is used. Otherwise every team except
        /// team 1 gets the flat defenceAddjust added, and the elite factor stays 1. Example: base
        /// 10 and adjust 2 give 12 for team 3 and 10 for team 1.
        /// </summary>
        public float UnitAttributeDefense
        {
            get
            {
                
                if (mUnit.Mgr.GetRoot().GetBattle().startInfo == null || mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus == null) return UnitData._unitDefense;
                float addjust = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.defenceAddjust;
                float eliteDefence = 1.0f;
                if (TeamID == 1) return mUnitData._unitDefense * eliteDefence;
                else return (mUnitData._unitDefense + addjust) * eliteDefence;
            }
        }

        /// <summary>
        /// Every team except team 1 is multiplied by attackCoefAddjust. A unit whose elite
        /// parameter is not 1 is also multiplied by eliteCoefAddjust. Example: coefficient 2,
        /// adjust 1.5 and elite 1.2 give 3.6 for team 3 and 2.4 for team 1.
        /// </summary>
        public float UnitAttributeWeaponCoef
        {
            get
            {
                if (mUnit.Mgr.GetRoot().GetBattle().startInfo == null || mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus == null) return UnitData._unitWeaponCoef1;
                float addjust = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.attackCoefAddjust;
                float eliteAttackCoef = 1.0f;
                if (mUnitData != null)
                {
                    if (mUnitData._unit_eliteParam != 1)
                    {
                        eliteAttackCoef = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.eliteCoefAddjust;
                    }
                }
                if (TeamID == 1) return mUnitData._unitWeaponCoef1* eliteAttackCoef;
                else return mUnitData._unitWeaponCoef1* addjust* eliteAttackCoef;
            }
        }

        /// <summary>
        /// Same scheme as the weapon coefficient, using hpAddjust. Example: base 100, hpAddjust 1.2
        /// and elite factor 1 give 120 for team 3 and 100 for team 1. The constructor seeds HP with
        /// this value, and CheckBreak divides by it.
        /// </summary>
        public float UnitAttributeMaxHp
        {
            get
            {
                if (mUnit.Mgr.GetRoot().GetBattle().startInfo == null || mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus == null) return UnitData._unitMaxHp;
                float addjust = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.hpAddjust;
                float eliteHp = 1.0f;
                if (mUnitData != null)
                {
                    if (mUnitData._unit_eliteParam != 1)
                    {
                        eliteHp = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.eliteCoefAddjust;
                    }
                }
                if (TeamID == 1) return mUnitData._unitMaxHp* eliteHp;
                else return mUnitData._unitMaxHp* addjust* eliteHp;
            }
        }

        public ScUnitMove Mover
        {
            get
            {
                // Resolved lazily from AI slot 0. If that AI is not an ScUnitMove, the property
                // stays null and is tried again on later accesses; once found, the mover's speed
                // is set from the unit data.
                if (mMover == null)
                {
                    ScAI ai = mUnit.AIer.GetAI(0);
                    if (ai != null)
                    {
                        mMover = ai as ScUnitMove;
                        if (mMover != null) mMover.MoveSpeed = mUnitData._unitSpeed;
                    }
                }
                return mMover;
            }
        }

        private ScUnitMove mMover = null;
        private bool mIsBreaked = false;//是否受弱点击给破防
        private fInt mBreakTime = 0;//受击破防与强退破防通用时间
        /// <summary>
        /// Index of the next HP threshold in _unitBreakHPpercent. It moves past a threshold when
        /// Break takes effect, or when Break is called while the unit is stunned.
        /// </summary>
        private int mBreakHPpercentIndex = 0;//当前弱点索引

        /// <summary>
        /// 强迫停止寻路
        /// </summary>
        public void StopMove()
        {
            if (Mover == null) return;
            this.Mover.StopMove();
            // TargetPath returns to its unset value of -1.
            mTargetPathIndex = -1;
        }

        /// <summary>
        /// 设置攻击目标
        /// </summary>
        public void SetAttackTarget(ScUnit _target)
        {
            if (Mover == null) return;
            this.Mover.SetAttackTarget(_target);
        }

        /// <summary>
        /// 是否抵达终点
        /// </summary>
        public bool HasReachEnd()
        {
            // Without a mover, the unit never counts as having arrived.
            if (Mover == null) return false;
            return this.Mover.HasReachEnd();
        }

        public void Move2Point(fVector3 _position)
        {
            if (Mover == null) return;
            Mover.Move2Point(_position);
        }

        /// <summary>
        /// Movement is allowed only once every skill is done. Steering is switched on when there is
        /// an enemy target or AnimState is 3 or 0; this method never switches it off.
        /// </summary>
        private void UpdateUnit_Move()
        {
            if (Mover != null)
            {
                if (!mSkillAllDone)
                {
                    Mover.CanMoved = false;
                }
                else
                {
                    Mover.CanMoved = true;
                }
                if (!(this.EnemyTarget == null && this.AnimState != 3) || this.AnimState == 0)
                {
                    Mover.EnableSteer(true);
                }
            }
        }

        /// <summary>
        /// 弱点触发控制，用于AI里面直接调用强制走弱点流程
        /// </summary>
        public void Break()
        {
            // Ignored while already broken or dead. While stunned, only the threshold index
            // advances, so that threshold is used up without a break.
            if (mIsBreaked || mIsDead) { }
            else if (this.mStunState.BCurValue)
            {
                this.mBreakHPpercentIndex++;
            }
            else
            {
                // Starting a break zeroes its timer and sets the broken animation. Update then
                // skips skills and AI until UpdateBreak ends the break.
                this.mIsBreaked = true;
                this.mBreakTime = 0;
                this.mBreakHPpercentIndex++;
                AdvancedAnimState = (int)ScUnitAnimState.SUAS_BROKEN;
            }
        }

        /// <summary>
        /// 破防时间触发
        /// </summary>
        /// <param name="_dt"></param>
        /// <returns></returns>
        private bool UpdateBreak(float _dt)
        {
            // Returns true on every tick of a break, including the tick that ends it, so
            // UpdateUnitAttribute skips the rest of that tick. Example: with _unitBreakTime 1.5
            // and ticks of 0.5, the third tick reaches 1.5, clears the flag and still returns
            // true.
            if (!mIsBreaked)
            {
                return false;
            }

            mBreakTime += _dt;
            if (mBreakTime >= UnitData._unitBreakTime)
            {
                mIsBreaked = false;
            }
            return true;
        }

        /// <summary>
        /// 检测弱点
        /// </summary>
        private void CheckBreak()
        {
            // Dead units and units with no thresholds never break.
            if (mIsDead || UnitData == null || UnitData._unitBreakHPpercent == null || UnitData._unitBreakHPpercent.Length == 0) return;
            // Compares the HP fraction with the current threshold. Example: 40 HP out of a 100 max
            // gives 0.4, so a threshold of 50, read as 0.5, triggers Break. Once every threshold
            // is used, the threshold reads -1 and a non-negative fraction never matches it.
            if (mHP / UnitAttributeMaxHp <= GetBreakHPpercent())
            {
                Break();
            }
        }

        /// <summary>
        /// 获取血量弱点
        /// </summary>
        /// <returns></returns>
        private fInt GetBreakHPpercent()
        {
            // Table values are percentages, so 30 becomes 0.3; -1 means no threshold is left.
            if (UnitData._unitBreakHPpercent == null || UnitData._unitBreakHPpercent.Length == 0) return -1.0f;
            else if (mBreakHPpercentIndex >= UnitData._unitBreakHPpercent.Length) return -1.0f;
            else return UnitData._unitBreakHPpercent[mBreakHPpercentIndex] * 0.01f;//数据表里用一百制
        }
        
        public int TargetPath
        {
            get { return this.mTargetPathIndex; }
            set { this.mTargetPathIndex = value; }
        }

        public fVector3 TargetPathPosition
        {
            get
            {
                return this.mTargetPathPosition;
            }
            set { this.mTargetPathPosition = value; }
        }
        
        private int mTargetPathIndex = -1;

        /// <summary>
        /// Direction of the latest hit; a unit killed by an SHT_DIFFRAC hit turns to face it.
        /// </summary>
        UnityEngine.Vector3 mHitDir = UnityEngine.Vector3.zero;
        
        /// <summary>
        /// Builds one square collider for each size entry in the unit data. Each collider is
        /// centred at the unit position plus the facing direction times that entry's offset, with
        /// height dropped, and is pushed into its team's space list.
        /// </summary>
        public override void RegisterQuadSpace()
        {
            base.RegisterQuadSpace();
            mCollider = new List<ScCollider>();
            ScCollider tmpcollider = null;
            for (int index = 0, count = UnitData.Sizes.Count; index < count; index++)
            {//暂时去掉Y方向信息
                tmp = mUnit.CurPos + mUnit.CurDir * UnitData.Sizes[index].Offset;
                tmp.y = 0.0f;
                tmpcollider = new ScCollider(tmp.x, tmp.z, UnitData.Sizes[index].Size, UnitData.Sizes[index].Size);
                tmpcollider.HoldObj = mUnit;
                tmpcollider.Hight = UnitData._unitHeight;
                mCollider.Add(tmpcollider);
                mUnit.Mgr.GetRoot().SpaceList.PushTeamSpace(TeamID, tmpcollider);
            }
        }

        public override void UpdateQuadSpace()
        {
            if (mCollider != null)
            {
                int count = mCollider.Count;
                if (count <= 0) return;
                // Colliders move only after the unit has travelled more than about 0.71 (squared
                // distance 0.5) from the last synced position; smaller drifts leave them where
                // they are.
                if ((mUnit.CurPos - mPrePos).sqrMagnitude <= 0.5f) return;//移动距离判断
                mPrePos = mUnit.CurPos;
                for (int index = 0; index < count; index++)
                {//暂时去掉Y方向信息
                    // Collider index must match the UnitData.Sizes index used in
                    // RegisterQuadSpace.
                    tmp = mUnit.CurPos + mUnit.CurDir * UnitData.Sizes[index].Offset;
                    mCollider[index].UpdatePos(tmp.x, tmp.z);
                }
            }
        }

        protected override void RemoveQuadSpace()
        {
            base.RemoveQuadSpace();
            if (mCollider != null)
            {
                for (int index = 0, count = mCollider.Count; index < count; index++)
                {
                    // Pops each collider from the list of the current TeamID, the same list that
                    // RegisterQuadSpace pushed it to.
                    mUnit.Mgr.GetRoot().SpaceList.PopTeamSpace(TeamID, mCollider[index]);
                }
            }
        }

        /// <summary>
        /// False from the moment the unit enters battle until a short delay after it loses its
        /// enemy target.
        /// </summary>
        private bool mNormalState = true;
        private fInt mToNormalStateTime = 0;

        /// <summary>
        /// Force-move state last acted on by UpdateForceMove, so that it reacts only to changes.
        /// </summary>
        private bool mSoldierForceMoveState = false;

        private ScUnitBonus mBonus = null;

        /// <summary>
        /// The logic AI is created first, then HP is set from the bonus-adjusted max, weapon skills
        /// are added with the bonus, and dodge and critical chances come from the bonus when one is
        /// given.
        /// </summary>
        public ScSoldierAttribute(ScUnit unit, UnitParam param)
            : base(unit, param)
        {
            if (unit == null) return;
            mBonus = param.bonus;
            // mLogicAI is used later by the cover and force-move code to pause and resume AI.
            mLogicAI = mUnit.Mgr.GetRoot().ULogicMgr.CreateEntity(UnitData._unitAIType, mUnit) as ScULogic;
            InitHp(UnitAttributeMaxHp);
            ResetStandby();
            AddWeaponSkill(UnitData._unitWeapons, mBonus);
            if (mBonus != null)
            {
                DodgeProbability = mBonus.UnitDodgeBonus;
                CriticalProbability = mBonus.UnitCriticalBonus;
            }
            InitBuffAffectAtt();
        }

        public override ScCollider GetBaseCollider()
        {
            if (mCollider != null && mCollider.Count != 0)
            {
                // The first collider serves as the base. None exists before RegisterQuadSpace runs
                // or when the data lists no sizes.
                return mCollider[0];
            }
            return null;
        }

        /// <summary>
        /// 需每帧覆盖的信息，受击信息是在UpdateUntAttrubite之后更新，需要注意刷新方式。
        /// </summary>
        public override void UpdateHitinfoMsg(ScUnit originator, ScHitInfo hitinfo)
        {
            // Hit direction and type are saved before the base handling, so OnDead can use them if
            // this hit kills the unit.
            mHitDir = hitinfo.HitDir;
            mHitType = hitinfo.HitType;
            base.UpdateHitinfoMsg(originator, hitinfo);
        }

        /// <summary>
        /// Returns the result of UpdateUnitAttribute, which ScUnit uses to decide on a half-step
        /// base update.
        /// </summary>
        public override bool Update(float _dt)
        {
            UpdateBornState(_dt);
            if (!mIsBreaked && !mStunState.BCurValue)//破防状态不更新技能与AI
            {
                UpdateSkill(_dt);
                UpdateAI(_dt);
            }
            bool attribute_result =  UpdateUnitAttribute(_dt);
            return attribute_result;
        }

        /// <summary>
        /// Stun and an active break each end the tick with false, skipping the base attribute
        /// update, movement, standby, cover and event actions. While force move is on, it replaces
        /// ordinary movement, standby and cover. The method returns true only once the born state
        /// has ended.
        /// </summary>
        public override bool UpdateUnitAttribute(float _dt)
        {
            if (mStunState.BCurValue)
            {
                AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_STUN);
                return false;
            }
            if (UpdateBreak(_dt)) return false;//更新破防期信息
            base.UpdateUnitAttribute(_dt);
            if (!UpdateForceMove())
            {
                UpdateUnit_Move();
                UpdateStatndby(_dt);
                UpdateShieldState(_dt);
            }
            UpdateEventAction(_dt);
            return !mEnableBornState;
        }

        public override void ResetMsg()
        {
            base.ResetMsg();
            // Resets to the unset value -1; ScUnit.RefreshMsg calls this before the next
            // collection.
            AdvancedAnimState = -1;
        }

        public override void CollectMsg()
        {
            float Speed = this.Mover == null ? 0f : this.Mover.MoveSpeed;
            mSer2CliMsg.Speed = Speed;
            mSer2CliMsg.AdvancedAnimState = AdvancedAnimState;
            mSer2CliMsg.maxHP = UnitAttributeMaxHp;
            // The born state and then the EA state overwrite AnimState before the base copies it,
            // so the EA state wins when both apply.
            if (mEnableBornState)
            {
                AnimState = ScUAnimStateValue.State2Value(MBornState);
            }
            if (isEAState)
            {
                AnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_CELLECTION);
            }
            base.CollectMsg();
        }

        protected override void OnHpChange()
        {
            base.OnHpChange();
            if (this.IsDead) return;
            CheckBreak();
        }

        protected override void OnDead()
        {
            this.ResetStandby();
			this.StopMove();
            if (IsDead)
            {
                // SHT_DIFFRAC turns the unit to the hit direction and plays the flying death.
                // SHT_NIL, SHT_POINT and SHT_FIRE play the normal death. Any other type leaves
                // AdvancedAnimState unchanged.
                switch (mHitType)
                {
                    case ScHitType.SHT_NIL:
                    case ScHitType.SHT_POINT:
                    case ScHitType.SHT_FIRE:
                        AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_DEAD);
                        break;
                    case ScHitType.SHT_DIFFRAC:
                        mUnit.SetCurDir(mHitDir);
                        AdvancedAnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_DEAD_FLY);
                        break;
                }
            }
            base.OnDead();
        }

        protected override void OnRevive()
        {
            this.ResetStandby();
        }

        public override int GetAttType()
        {
            return this.UnitData._unitType;
        }

        public override int GetAttackWeight()
        {
            return this.UnitData._unit_attack_weight;
        }

        public bool NormalState { get { return mNormalState; } }

        /// <summary>
        /// Gaining a target enters battle state. Losing it stops movement once and starts a
        /// 0.1-second countdown, after which normal state returns and TargetPath is cleared.
        /// Example with ticks of 0.05: the countdown goes 0.05, 0, -0.05, so normal state returns
        /// on the fourth tick.
        /// </summary>
        public override void UpdateUnit_EnemyTarget(float _dt)
        {
            if (EnemyTarget != null)
            {
                if (!mBattleState)
                {
                    mBattleState = true;
                    mNormalState = false;
                }
                //补充上时效性
                if (EnemyTarget.UnitAttribute.IsDead || EnemyTarget.isDestroy())
                {
                    EnemyTarget = null;
                }
            }
            else
            {
                AttackState = false;
                if (mBattleState)
                {
                    StopMove();
                    mToNormalStateTime = 0.1f;
                    mBattleState = false;
                }
                if (!mNormalState)
                {
                    if (mToNormalStateTime >= 0)
                    {
                        mToNormalStateTime -= _dt;
                    }
                    else
                    {
                        this.mNormalState = true;
                        this.TargetPath = -1;
                    }
                }
            }
        }
        public bool AttackState = false;

        bool mBattleState = false;//是否战斗状态

        protected override void InitBuffAffectAtt()
        {
            base.InitBuffAffectAtt();
            // Registers the vision radius as an attribute that buffs can change, and keeps the
            // handle in mBuffVision.
            mBuffVision = base.AddBuffAffectAtt((int)ScUAttrType.UAT_RECON_RANGE, UnitData._unitVisionRadius, null);//视野
        }

        /// <summary>
        /// Acts only when the force-move state changes. Switching on sends the mover to the unit's
        /// ForceMovePoint, read only at that moment, and pauses AI. Switching off stops any
        /// movement and resumes AI. Returns whether force move is active; a unit without a mover
        /// always gets false here.
        /// </summary>
        private bool UpdateForceMove()
        {
            if (Mover == null)
            {
                return false;
            }
            bool ForceMoveState = mForceMoveState.BCurValue;
            if (mSoldierForceMoveState == ForceMoveState)
            {
                return mSoldierForceMoveState;
            }
            if (ForceMoveState)
            {
                Mover.CanMoved = true;
                Mover.Move2Point(this.mUnit.ForceMovePoint);
                if (mLogicAI.AIer.IsAIUpdating) mLogicAI.AIer.InactiveAI();
            }
            else
            {
                if (Mover.isMoving) Mover.StopMove();
                if (!mLogicAI.AIer.IsAIUpdating) mLogicAI.AIer.ActiveAI();
            }            
            mSoldierForceMoveState = ForceMoveState;
            return mSoldierForceMoveState;
        }
    }
}
