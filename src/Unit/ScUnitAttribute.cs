/*
 * Holds the simulation state of one battle unit: team, hit points, animation and timed states,
 * weapon skill operators, tagged buff attributes, stacked buffs, AI, pathfinding occupancy and the
 * per-frame message sent to the client. Update drives a frame in a fixed order: the born
 * countdown, every skill operator, the AI when its buff attribute allows it, then point-fire
 * registration and pruning of the enemy target. Damage enters through Hurt, or through the
 * buff-hurt attribute, which UpdateLiving drains; UpdateLiving also calls Dead once HP reaches
 * zero. AddWeaponSkill must run before InitBuffAffectAtt for the weapon-range attributes to exist,
 * and InitBuffAffectAtt must run before Update, because several update paths dereference the
 * attributes it creates. CollectMsg writes the unit's state into one reused message, and ResetMsg
 * empties that message's hit and skill lists afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using Bravetec.Skill;
using Bravetec.QuadSpace;
using Bravetec.Util;
using Bravetec.Level;
using Fixedpoint;
using System;

namespace Bravetec.Unit
{

    /// <summary>
    /// Simulation attributes of one unit; derived classes set HP, skills and AI through the
    /// protected helpers and hooks.
    /// </summary>
    public class ScUnitAttribute 
    {
        #region arrtibute
        /// <summary>
        /// Team id given at construction. It is only reported until the team buff attribute exists;
        /// after that TeamID returns that attribute's value.
        /// </summary>
        private int mTeamID = -1;
        /// <summary>
        /// Encoded animation value sent to the client, always produced by
        /// ScUAnimStateValue.State2Value.
        /// </summary>
        public int AnimState;
        /// <summary>
        /// Progress and full length of a timed state, copied into every client message; here only
        /// UpdateEventAction sets them, with StateTime as a fraction from 0 to 1.
        /// </summary>
        private fInt StateTime = 0;
        private fInt StateDuration = 0;

        protected ScUnit mUnit;

        /// <summary>
        /// One-shot request: the next CollectMsg marks its message as immediate and then clears
        /// this flag.
        /// </summary>
        private bool mImmediatelySync = false;

        public int TeamID
        {
            get
            {
                if (mTeamState != null)
                {
                    return mTeamState.ICurValue;
                }
                return mTeamID;
            }
        }

        public void ImmediatelySync()
        {
            mImmediatelySync = true;
        }


        /// <summary>
        /// Remaining born-state time; UpdateBornState counts it down by the frame delta.
        /// </summary>
        private fInt mBornTime = 0;
        private ScUnitAnimState mBornState = ScUnitAnimState.SUAS_IDLE;
        public ScUnitAnimState MBornState
        {
            get
            {
                return mBornState;
            }
            set
            {
                mBornState = value;
            }
        }

        protected fVector3 mPrePos = new fVector3(2000f, 2000f, 2000f);

        /// <summary>
        /// Timed event action: its length, the animation played, the elapsed time, whether it is
        /// running, and an optional hint sent to the level when it finishes.
        /// </summary>
        private fInt EActionDuration = 0;
        private ScUnitAnimState EActionAnim = ScUnitAnimState.SUAS_None;
        private fInt EActionEnterTime = 0;
        protected bool isEAState = false;
        private string EActionEndHint = string.Empty;

        public bool NeedSearchEnemy { get; set; }

        public bool HadNearbyEnemy { get; set; }

        /// <summary>
        /// Starts a timed event action with the collection animation and restarts its clock;
        /// UpdateEventAction must then be called every frame to play and finish it. An empty hint
        /// means no hint message is sent at the end.
        /// </summary>
        public void OnEventAction(float duration, string _endHint = "")
        {
            EActionDuration = duration;
            EActionAnim = ScUnitAnimState.SUAS_CELLECTION;
            EActionEnterTime = 0;
            isEAState = true;
            EActionEndHint = _endHint;
        }
        /// <summary>
        /// Ends the event action and returns the unit to idle; when a hint was given, it also
        /// queues a level hint message for the client.
        /// </summary>
        public void EventActionOver()
        {
            isEAState = false;
            AnimStateToIdle();
            if (EActionEndHint != string.Empty)
            {
                ScLevelHintMsg msg = new ScLevelHintMsg();
                msg.mCommand.battleHint = EActionEndHint;
                mUnit.Mgr.GetRoot().Sc2Cs.Collect(msg);
            }
        }
        /// <summary>
        /// While elapsed time is below the duration, it stops soldier movement and publishes the
        /// animation with its progress, and only then advances the clock, so the first frame
        /// reports progress 0. Example: duration 2 and elapsed 0.5 give StateTime 0.25. A zero
        /// duration goes straight to finishing, so the division is never reached.
        /// </summary>
        public void UpdateEventAction(float deltTime)
        {
            if (EActionEnterTime < EActionDuration)
            {
                ScSoldierAttribute sa = mUnit.SoldierAttribute;
                if (sa != null)
                {
                    sa.Mover.StopMove();
                }
                AnimState = ScUAnimStateValue.State2Value(EActionAnim);
                StateTime = (EActionEnterTime / EActionDuration);
                StateDuration = EActionDuration;
                CollectMsg();
                EActionEnterTime += deltTime;
            }
            else
            {
                // The flag makes finishing happen once; later calls after the action has ended do
                // nothing.
                if (isEAState)
                {
                    EventActionOver();
                }
            }
        }
        #endregion

        #region Enter State

        /// <summary>
        /// 是否处于出生状态
        /// </summary>
        protected bool mEnableBornState = false;
        /// <summary>
        /// 是否处于出生状态
        /// </summary>
        public bool isBornState
        {
            get
            {
                return mEnableBornState;
            }
        }

        /// <summary>
        /// The first time the landing buff is on while no born state is running, it starts a
        /// landing born state lasting 4 time units; the countdown then ends that state and sets the
        /// animation to idle. It reads LandingState, so InitBuffAffectAtt must have run.
        /// </summary>
        protected void UpdateBornState(float _dt)
        {
            if (LandingState.BCurValue)
            {
                if (!mEnableBornState)
                {
                    MBornState = ScUnitAnimState.SUAS_LANDING;
                    mBornTime = 4;
                    mEnableBornState = true;
                }
            }

            // Example: a born time of 1.0 with frames of 0.4 ends the state on the third call
            // (0.6, 0.2, then -0.2).
            if (!mEnableBornState) return;
            mBornTime -= _dt;
            if (mBornTime <= 0)
            {
                mEnableBornState = false;
                AnimStateToIdle();
            }
        }
        #endregion

        # region unit logic

        #region enomy target
        /// <summary>
        /// Current attack target; it is cleared on death, on revival, by the team-attribute
        /// callback, and when the target is dead or destroyed.
        /// </summary>
        public ScUnit EnemyTarget = null;
        #endregion

        #region skill OO
        /// <summary>
        /// Weapon skill operators in the order AddWeaponSkill added them; the operator at index i
        /// pairs with the weapon-range attribute tagged 100 + i.
        /// </summary>
        protected List<IScSkillOperator> mSkillOperators = new List<IScSkillOperator>();
        public List<IScSkillOperator> SkillOperators
        {
            get
            {
                return mSkillOperators;
            }
        }

        /// <summary>
        /// True when every operator reported done after its last update.
        /// </summary>
        protected bool mSkillAllDone = true;

        /// <summary>
        /// Updates every operator and recomputes mSkillAllDone; with no operators it returns before
        /// touching the flag, so the flag keeps its previous value.
        /// </summary>
        protected void UpdateSkill(float _dt)
        {
            if (mSkillOperators.Count == 0) return;
            mSkillAllDone = true;
            for (int index = 0, total = mSkillOperators.Count; index < total; index++)
            {
                mSkillOperators[index].Update(_dt);
                if (!mSkillOperators[index].isDone())
                {
                    mSkillAllDone = false;
                }
            }
        }
        #endregion

        #region buff procedure


        /// <summary>
        /// Buff-affected attributes, each registered under a fixed integer tag in
        /// InitBuffAffectAtt; they stay null until that method runs.
        /// </summary>
        protected ScBuffAffectAttribute mBuffHurt = null;
        protected ScBuffAffectAttribute mBuffPointFireTarget = null;
        protected ScBuffAffectAttribute mBuffPointFireState = null;
        protected ScBuffAffectAttribute mBuffVision = null;
        protected List<ScBuffAffectAttribute> mBuffAttackRadiuss = null;
        protected ScBuffAffectAttribute mHPShield = null;

        protected ScBuffAffectAttribute mHurtFactor = null;
        protected ScBuffAffectAttribute mStunState = null;
        protected ScBuffAffectAttribute mBaitState = null;
        protected ScBuffAffectAttribute mForceMoveState = null;
        protected ScBuffAffectAttribute mMoveSpeedDamp = null;
        protected ScBuffAffectAttribute mAdditionAttackPercent = null;
        protected ScBuffAffectAttribute mTeamState = null;
        protected ScBuffAffectAttribute mEnableAttackState = null;
        protected ScBuffAffectAttribute mLandingState = null;
        protected ScBuffAffectAttribute mActiveAIState = null;
        protected ScBuffAffectAttribute mIgnoreHurtState = null;
        protected ScBuffAffectAttribute mInFrieState = null;

        // collect buffs
        private Dictionary<int, ScBuffAffectAttribute> mBuffAffectAtts = new Dictionary<int, ScBuffAffectAttribute>();

        public ScBuffAffectAttribute BuffPointFireState
        {
            get
            {
                return mBuffPointFireState;
            }
        }

        public ScBuffAffectAttribute BuffVision
        {
            get
            {
                return mBuffVision;
            }
        }

        public List<ScBuffAffectAttribute> BuffAttackRadiuss
        {
            get
            {
                return mBuffAttackRadiuss;
            }
        }

        public ScBuffAffectAttribute BaitState
        {
            get
            {
                return mBaitState;
            }
        }

        public ScBuffAffectAttribute MoveSpeedDamp
        {
            get
            {
                return mMoveSpeedDamp;
            }
        }

        public ScBuffAffectAttribute AdditionAttackPercent
        {
            get
            {
                return mAdditionAttackPercent;
            }
        }

        public ScBuffAffectAttribute TeamState
        {
            get
            {
                return mTeamState;
            }
        }

        public ScBuffAffectAttribute EnableAttackState
        {
            get
            {
                return mEnableAttackState;
            }
        }

        public ScBuffAffectAttribute LandingState
        {
            get
            {
                return mLandingState;
            }
        }

        public ScBuffAffectAttribute ActiveAIState
        {
            get
            {
                return mActiveAIState;
            }
        }

        public ScBuffAffectAttribute IgnoreHurtState
        {
            get
            {
                return mIgnoreHurtState;
            }
        }

        public ScBuffAffectAttribute InFrieState
        {
            get
            {
                return mInFrieState;
            }
        }

        /// <summary>
        /// Callback handed to the team attribute; it drops the current enemy target.
        /// </summary>
        protected void TeamStateReset()
        {
            EnemyTarget = null;
        }

        /// <summary>
        /// Registers the fixed tags 0 to 2 and 4 to 16, plus one weapon-range attribute per skill
        /// operator at tag 100 + index, seeded from that weapon's attack range. Each operator's
        /// data is cast to ScSkillWeaponData, so every operator must carry weapon data. A tag that
        /// is already taken yields null, so an override that registers one of these tags first
        /// leaves the matching field null.
        /// </summary>
        protected virtual void InitBuffAffectAtt()
        {
            mBuffHurt = AddBuffAffectAtt(0, 0.0f);
            mBuffPointFireTarget = AddBuffAffectAtt(1, false);
            mBuffPointFireState = AddBuffAffectAtt(2, false);
            mHurtFactor = AddBuffAffectAtt(4, 0.0f);
            mHPShield = AddBuffAffectAtt(5, 0.0f);
            mStunState = AddBuffAffectAtt(6, false);
            mBaitState = AddBuffAffectAtt(7, false);
            mForceMoveState = AddBuffAffectAtt(8, false);
            mMoveSpeedDamp = AddBuffAffectAtt(9, 0.0f);
            mAdditionAttackPercent = AddBuffAffectAtt(10, 0.0f);

            mBuffAttackRadiuss = new List<ScBuffAffectAttribute>();
            // If there are no skill operators yet, this list stays empty; that is why
            // AddWeaponSkill has to come first.
            for (int index = 0, total = mSkillOperators.Count; index < total; index++)
            {
                mBuffAttackRadiuss.Add(AddBuffAffectAtt(100 + index, ((ScSkillWeaponData)mSkillOperators[index].GetData())._wAttackRange));
            }
            mTeamState = AddBuffAffectAtt(11, mTeamID, TeamStateReset);
            mEnableAttackState = AddBuffAffectAtt(12, true);
            mLandingState = AddBuffAffectAtt(13, false);
            mActiveAIState = AddBuffAffectAtt(14, true);
            mIgnoreHurtState = AddBuffAffectAtt(15, false);
            mInFrieState = AddBuffAffectAtt(16, false);
        }

        /// <summary>
        /// Creates and registers an attribute under a tag. If the tag is already in use, it returns
        /// null and leaves the existing entry untouched. The overloads differ only in the type of
        /// the initial value.
        /// </summary>
        public ScBuffAffectAttribute AddBuffAffectAtt(int tag, int source, System.Action rcb = null)
        {
            if (mBuffAffectAtts.ContainsKey(tag))
            {
                return null;
            }

            ScBuffAffectAttribute baa = new ScBuffAffectAttribute();
            baa.Init(source, rcb);
            mBuffAffectAtts.Add(tag, baa);
            return baa;
        }

        /// <summary>
        /// The float value is converted to fInt before Init.
        /// </summary>
        public ScBuffAffectAttribute AddBuffAffectAtt(int tag, float source, System.Action rcb = null)
        {
            if (mBuffAffectAtts.ContainsKey(tag))
            {
                return null;
            }

            ScBuffAffectAttribute baa = new ScBuffAffectAttribute();
            baa.Init((fInt)source, rcb);
            mBuffAffectAtts.Add(tag, baa);
            return baa;
        }


        public ScBuffAffectAttribute AddBuffAffectAtt(int tag, bool source, System.Action rcb = null)
        {
            if (mBuffAffectAtts.ContainsKey(tag))
            {
                return null;
            }

            ScBuffAffectAttribute baa = new ScBuffAffectAttribute();
            baa.Init(source, rcb);
            mBuffAffectAtts.Add(tag, baa);
            return baa;
        }



        public ScBuffAffectAttribute AddBuffAffectAtt(int tag, string source, System.Action rcb = null)
        {
            if (mBuffAffectAtts.ContainsKey(tag))
            {
                return null;
            }

            ScBuffAffectAttribute baa = new ScBuffAffectAttribute();
            baa.Init(source, rcb);
            mBuffAffectAtts.Add(tag, baa);
            return baa;
        }


        /// <summary>
        /// Plain lookup: returns null for an unknown tag and does not add a reference.
        /// </summary>
        public ScBuffAffectAttribute GetBuffAffectAtt(int tag)
        {
            ScBuffAffectAttribute baa = null;
            mBuffAffectAtts.TryGetValue(tag, out baa);
            return baa;
        }

        /// <summary>
        /// Looks up a tag and adds one reference; each successful call should be paired with
        /// RecycleBuffAffectAtt. Returns null for an unknown tag.
        /// </summary>
        public ScBuffAffectAttribute AllotBuffAffectAtt(int tag)
        {
            ScBuffAffectAttribute baa = GetBuffAffectAtt(tag);
            if (baa == null) return null;

            baa.ReferenceCount();
            return baa;
        }

        public ScBuffAffectAttribute AllotBuffAffectAtt(ScBuffAffectAttribute baa)
        {
            if (baa == null) return null;

            baa.ReferenceCount();
            return baa;
        }

        /// <summary>
        /// Drops one reference; null is ignored.
        /// </summary>
        public void RecycleBuffAffectAtt(ScBuffAffectAttribute baa)
        {
            if (baa == null) return;

            baa.ReleaseCount();
        }

        #region buff mgr system
        /// <summary>
        /// Stack of live buffs that share one buff type; it applies the type's superposition mode
        /// whenever a new buff arrives.
        /// </summary>
        public class BuffCache
        {
            public int BuffType;
            List<ScSkillBuff> mBuffs = new List<ScSkillBuff>();
            private ScUnit mUnit;

            ScSkillMgr mSkillMgr = null;
            /// <summary>
            /// Skill manager fetched from the unit's root on first use, then cached.
            /// </summary>
            ScSkillMgr _SkillMgr
            {
                get
                {
                    if (mSkillMgr == null)
                    {
                        mSkillMgr = mUnit.Mgr.GetRoot().SkillMgr;
                    }
                    return mSkillMgr;
                }
            }

            public BuffCache(int buff_type, ScUnit unit)
            {
                BuffType = buff_type;
                mUnit = unit;
            }

            /// <summary>
            /// 添加Buff
            /// </summary>
            /// <param name="data">Buff数据</param>
            /// <param name="weaponAntiDefense">武器的反防数值</param>
			/// <param name="attackWeaponCoef">武器随机参数</param>
            /// <param name="inheritDamage">继承伤害</param>
            /// <param name="inheritBuffLevel">继承Buff的等级</param>
            /// <returns></returns>
            public bool AddBuff(ScSkillBuffData data, float weaponAntiDefense, float attackWeaponCoef, int damageType, float inheritDamage = 0.0f, int inheritBuffLevel = -1)
            {
                // Prunes null or disabled buffs first, so the counts below see only active ones.
                Update();
                ScSkillBuff buff = null;

                switch ((ScSkillBuffData.SuperPoisitionMode)data._wSuperimposedMode)
                {
                    // Plurality: every active buff gets its timer reset, and a new buff is added
                    // only if the cap is 0 (no cap) or has not yet been reached. Example: a cap of
                    // 3 with 3 active buffs resets all three and returns false.
                    case ScSkillBuffData.SuperPoisitionMode.SPM_Apply_Plurality:
                        for (int index = 0, total = mBuffs.Count; index < total; index++)
                        {
                            mBuffs[index].ResetBuffTime();
                        }
                        if (data._wMaxPlurality == 0 || data._wMaxPlurality > mBuffs.Count)
                        {
                            buff = _SkillMgr.CreateBuff(data, mUnit, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, inheritBuffLevel);
                            mBuffs.Add(buff);
                            return true;
                        }
                        return false;
                    // Single: any active buff blocks the new one.
                    case ScSkillBuffData.SuperPoisitionMode.SPM_Single:
                        if (mBuffs.Count != 0) return false;
                        buff = _SkillMgr.CreateBuff(data, mUnit, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, inheritBuffLevel);
                        mBuffs.Add(buff);
                        return true;
                    // Single reset: an active buff has its timer restarted instead of a new buff
                    // being created, and this still counts as success.
                    case ScSkillBuffData.SuperPoisitionMode.SPM_Single_Reset:
                        if (mBuffs.Count != 0)
                        {
                            mBuffs[0].ResetBuffTime();
                            return true;
                        }
                        buff = _SkillMgr.CreateBuff(data, mUnit, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, inheritBuffLevel);
                        mBuffs.Add(buff);
                        return true;
                    // Single replace: the new buff is created before the old one is destroyed,
                    // then takes over its slot.
                    case ScSkillBuffData.SuperPoisitionMode.SPM_Single_Replace:
                        buff = _SkillMgr.CreateBuff(data, mUnit, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, inheritBuffLevel);
                        if (mBuffs.Count != 0)
                        {
                            mBuffs[0].BuffDestroy();
                            mBuffs[0] = buff;
                            return true;
                        }
                        mBuffs.Add(buff);
                        return true;
                    // Unknown modes add nothing.
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Removes entries in place; the index advances only when nothing was removed, so
            /// consecutive dead entries are all dropped.
            /// </summary>
            private void Update()
            {
                for (int index = 0; index < mBuffs.Count; )
                {
                    if (mBuffs[index] == null || !mBuffs[index].Enabled)
                    {
                        mBuffs.RemoveAt(index);
                    }
                    else index++;

                }
            }

            /// <summary>
            /// Destroys the enabled buffs but leaves their list entries in place, for the pruning
            /// in AddBuff to handle.
            /// </summary>
            public void Clear()
            {
                for (int index = 0, total = mBuffs.Count; index < total; index++)
                {
                    if (mBuffs[index].Enabled)
                    {
                        mBuffs[index].BuffDestroy();
                    }
                }
            }
        };

        /// <summary>
        /// Parallel lists: the cache at index i serves the buff type at the same index in
        /// mBuffTypeIndexs.
        /// </summary>
        protected List<BuffCache> mBuffCaches = new List<BuffCache>();
        protected List<int> mBuffTypeIndexs = new List<int>();

        /// <summary>
        /// Finds or creates the cache for the data's buff type and delegates to it; null data
        /// returns false. The first buff of a type creates its cache even if the mode then adds
        /// nothing.
        /// </summary>
        public bool AddBuff(ScSkillBuffData data, float weaponAntiDefense, float attackWeaponCoef, int damageType, float inheritDamage = 0.0f, int inheritBuffLevel = -1)
        {
            if (data == null) return false;

            BuffCache bc = null;

            int index = mBuffTypeIndexs.IndexOf(data._wBuffType);
            if (index < 0)
            {
                bc = new BuffCache(data._wBuffType, mUnit);
                mBuffCaches.Add(bc);
                mBuffTypeIndexs.Add(data._wBuffType);
            }
            else
            {
                bc = mBuffCaches[index];
            }

            return bc.AddBuff(data, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, inheritBuffLevel);
        }

        /// <summary>
        /// Destroys the buffs in every cache, then forgets all caches, so later buffs start in
        /// fresh caches.
        /// </summary>
        public void ClearAllBuff()
        {
            for (int index = 0, total = mBuffCaches.Count; index < total; index++)
            {
                mBuffCaches[index].Clear();
            }
            mBuffTypeIndexs.Clear();
            mBuffCaches.Clear();
        }

        /// <summary>
        /// Destroys one type's buffs but keeps its cache and index entry; an unknown type is
        /// ignored.
        /// </summary>
        public void ClearBuff(int buff_type)
        {
            int index = mBuffTypeIndexs.IndexOf(buff_type);
            if (index < 0) return;

            mBuffCaches[index].Clear();
        }

        #endregion
        #endregion

        #region logic ai
        public ScULogic Logic
        {
            get
            {
                return mLogicAI;
            }
        }

        protected ScULogic mLogicAI = null;
        /// <summary>
        /// Runs the AI only when it exists and the active-AI attribute (true by default) is on;
        /// this relies on InitBuffAffectAtt having run.
        /// </summary>
        protected void UpdateAI(float _dt)
        {
            if (mLogicAI != null && mActiveAIState.BCurValue)
            {
                mLogicAI.Update(_dt);
            }
        }
        #endregion

        #region dead behaviour

        protected bool mIsDead = false;
        public bool IsDead
        {
            get
            {
                return mIsDead;
            }
        }

        /// <summary>
        /// Idempotent. Releases the pathfinding tag and the quad-space entry before flagging death,
        /// then deactivates the AI and runs OnDead.
        /// </summary>
        public void Dead()
        {
            if (mIsDead) return;


            UnlockSpace();
            RemoveQuadSpace();
            EnemyTarget = null;

            mIsDead = true;
            Inavtice();
            OnDead();
        }

        /// <summary>
        /// Clears all buffs and lets every skill operator react to the destruction of its owner; an
        /// override that skips the base call skips both steps.
        /// </summary>
        protected virtual void OnDead()
        {
            ClearAllBuff();
            for (int index = 0, total = mSkillOperators.Count; index < total; index++)
            {
                mSkillOperators[index].OnSelfdestruct(mUnit);
            }
        }

        /// <summary>
        /// Only acts on a dead unit. OnRevive runs while IsDead is still true; afterwards the
        /// target is dropped, the animation is set to idle, every skill operator is reset and the
        /// AI is reactivated. This method itself does not restore HP.
        /// </summary>
        public void Revive()
        {
            if (!mIsDead) return;

            OnRevive();

            mIsDead = false;
            EnemyTarget = null;
            AnimStateToIdle();

            for (int index = 0, total = mSkillOperators.Count; index < total; index++)
            {
                mSkillOperators[index].Reset();
            }

            Active();
        }

        protected virtual void OnRevive()
        {
        }
        #endregion

        #region hp related

        /// <summary>
        /// Fixed-point HP; mOldHp holds the value seen at the last change check in UpdateLiving.
        /// </summary>
        protected fInt mHP = 0;
        protected fInt mMaxHp = 0;
        protected fInt mOldHp = 0;
        public float HP
        {
            get
            {
                return mHP;
            }
        }

        public float MaxHp
        {
            get
            {
                return mMaxHp;
            }
        }

        public void SetHp(fInt hp)
        {
            mHP = hp;
        }

        /// <summary>
        /// True when HP is at or above the maximum.
        /// </summary>
        public bool IsGood
        {
            get
            {
                return mHP >= mMaxHp;
            }
        }

        public bool IgnoreHurt
        {
            get;
            set;
        }

        /// <summary>
        /// A global or per-unit ignore skips everything, except that a unit tagged SLGPVP still
        /// reports the raw amount. The ignore-hurt buff blocks only amounts above zero. Otherwise
        /// the amount is reduced by the hurt factor and absorbed by the shield, then subtracted
        /// from HP, which is capped at the maximum.
        /// </summary>
        public void Hurt(fInt hurt)
        {
            if (mUnit.Mgr.GetRoot().IgnoreHurt || IgnoreHurt)
            {
                if (mUnit.Tag == "SLGPVP") mUnit.Mgr.GetRoot().UnitMgr.OnUnitHurt(mUnit, hurt);
                return;
            }

            if (mIgnoreHurtState.BCurValue && hurt > 0) {
                return;
            }


            hurt -= hurt * mHurtFactor.FCurValue;

            // Example: hurt 100 with factor 0.2 becomes 80. A shield of 50 goes to -30, so 30
            // reaches HP and the shield is set to 0. A shield of 100 would absorb all 80 and keep
            // 20.
            fInt shield = mHPShield.FCurValue;
            if (shield != 0)
            {
                shield -= hurt;
                if (shield < 0)
                {
                    hurt = fInt.Abs(shield);
                    shield = 0;
                }
                else hurt = 0;
                mHPShield.Set(shield);
            }

            mHP -= hurt;
            if (mHP >= mMaxHp)
            {
                mHP = mMaxHp;
            }
            // Reports the amount left after the factor and the shield, which is 0 when the shield
            // absorbed everything.
            mUnit.Mgr.GetRoot().UnitMgr.OnUnitHurt(mUnit, hurt);
        }

        /// <summary>
        /// Sets max and current HP to the same value and syncs mOldHp, so the first UpdateLiving
        /// sees no change.
        /// </summary>
        protected void InitHp(float max_hp)
        {
            mMaxHp = max_hp;
            mHP = mMaxHp;
            mOldHp = mHP;
        }

        /// <summary>
        /// Per-frame life step. It applies the hurt accumulated in the buff-hurt attribute as one
        /// hit, reports it as a hit info and resets the accumulator. It then kills the unit at HP 0
        /// or below, and calls OnHpChange when HP differs from the last check. Returns false when
        /// the unit is dead or has just died.
        /// </summary>
        public virtual bool UpdateLiving(float _dt)
        {
            if (IsDead)
            {
                return false;
            }

            if (mBuffHurt != null)
            {
                fInt bufh = mBuffHurt.FCurValue;
                if (bufh != 0)
                {
                    Hurt(bufh);
                    // Each report claims its own hit info: ResetMsg returns it to the pool.
                    ScHitInfo buffHurtInfo = ObjectPool<ScHitInfo>.Claim();
                    buffHurtInfo.Hurt = bufh;
                    UpdateHitinfoMsg(null, buffHurtInfo);
                    mBuffHurt.Reset();
                }
            }

            // HP is clamped to 0 before Dead, so the reported HP is not negative.
            if (mHP <= 0)
            {
                mHP = 0;
                Dead();
                return false;
            }
            if (mOldHp != mHP)
            {
                OnHpChange();
                mOldHp = mHP;
            }
            return true;
        }

        protected virtual void OnHpChange()
        {
        }

        #endregion

        /// <summary>
        /// Probabilities exposed for other code; nothing in this class reads them.
        /// </summary>
        public fInt DodgeProbability = 0;
        public fInt CriticalProbability = 0;

        #endregion

        #region server 2 client message
        /// <summary>
        /// A single message reused every frame; hit infos and launched skill ids accumulate in it
        /// until ResetMsg.
        /// </summary>
        protected ScUnitMsg mSer2CliMsg = new ScUnitMsg();
        #endregion

        /// <summary>
        /// A null unit makes it return at once, leaving the attribute unattached. Otherwise it
        /// places the unit, sets the current and target direction from the parameters, and enters
        /// the born state when the born time is positive; the born animation stays idle unless
        /// MBornState is set.
        /// </summary>
        public ScUnitAttribute(ScUnit unit, UnitParam param)
        {
            if (unit == null) return;
            mUnit = unit;
            mIsDead = false;
            mUnit.CurPos = param.pos;
            mUnit.SetCurDir(param.dir, true);
            mTeamID = param.teamid;
            mBornTime = param.born;
            mUnit.SetTargetDir(mUnit.CurDir, false);
            if (mBornTime > 0)
            {
                mEnableBornState = true;
            }
            IgnoreHurt = false;
        }

        /// <summary>
        /// Parses a semicolon-separated list of weapon ids; every entry must parse as an integer,
        /// or int.Parse throws. Ids of 0 or below, and ids missing from the table, are skipped. The
        /// bonus, if given, transforms the data before an operator is created.
        /// </summary>
        protected void AddWeaponSkill(string data, ScUnitBonus bonus = null)
        {
            List<int> skill_ids = new List<int>();

            string[] skill_str = data.Split(';');
            for (int i = 0; i < skill_str.Length; i++)
            {
                skill_ids.Add(int.Parse(skill_str[i]));
            }

            ScTableData<ScSkillWeaponData> tbl = mUnit.Mgr.GetRoot().TableMgr.GetTable<ScSkillWeaponData>();
            ScSkillWeaponData weaponData = null;

            if (tbl != null)
            {
                for (int i = 0; i < skill_ids.Count; i++)
                {
                    if (skill_ids[i] > 0)
                    {

                        weaponData = tbl.GetData(skill_ids[i]);
                        if (weaponData != null)
                        {

                            if (bonus != null)
                            {
                                weaponData = bonus.Apply2WeaponData(weaponData);
                            }
                            mSkillOperators.Add(new ScSkillWeaponOperator(weaponData, mUnit));

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base activation only reactivates the AI, if there is one.
        /// </summary>
        public virtual void Active()
        {
            if (mLogicAI != null) mLogicAI.AIer.ActiveAI();
        }

        public virtual void Inavtice()
        {
            if (mLogicAI != null) mLogicAI.AIer.InactiveAI();
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public virtual void Destroy()
        {
            // Leaves the quad space and destroys the AI. Unlike Dead, it does not release the
            // pathfinding tag or clear buffs.
            RemoveQuadSpace();

            if (mLogicAI != null) mLogicAI.Destroy();
            mLogicAI = null;
        }

        /// <summary>
        /// The source argument is unused in the base version, which always sets the idle value.
        /// </summary>
        public virtual void AnimStateToIdle(ScUnitAnimState source = ScUnitAnimState.SUAS_None)
        {
            AnimState = ScUAnimStateValue.State2Value(ScUnitAnimState.SUAS_IDLE);
        }

        /// <summary>
        /// Fixed order per frame; returns false while the born state is still running and true once
        /// it has ended.
        /// </summary>
        public virtual bool Update(float _dt)
        {
            UpdateBornState(_dt);
            UpdateSkill(_dt);
            UpdateAI(_dt);

            bool ret = UpdateUnitAttribute(_dt);
            return ret;
        }

        public virtual bool UpdateUnitAttribute(float _dt)
        {
            // Updates point-fire registration first, then drops a target that is dead or
            // destroyed.
            UpdatePointFileTarget();
            UpdateUnit_EnemyTarget(_dt);
            return !mEnableBornState;
        }

        public virtual void UpdateUnit_EnemyTarget(float _dt)
        {
            if (EnemyTarget != null)
            {
                if (EnemyTarget.UnitAttribute.IsDead || EnemyTarget.isDestroy())
                {
                    EnemyTarget = null;
                }
            }
        }

        /// <summary>
        /// Copies position, directions, animation, team, HP and state timing into the reused
        /// message and queues it. The immediate flag is consumed here, so it applies to one message
        /// only.
        /// </summary>
        public virtual void CollectMsg()
        {
            mSer2CliMsg.isImmediately = mImmediatelySync;
            if (mImmediatelySync) mImmediatelySync = false;
            mSer2CliMsg.SetEntityUID(mUnit.UID);
            mSer2CliMsg.Pos = mUnit.CurPos;
            mSer2CliMsg.Dir = mUnit.CurDir;
            mSer2CliMsg.TargetDir = mUnit.TargetDir;
            mSer2CliMsg.AnimState = AnimState;
            mSer2CliMsg.TeamId = TeamID;
            mSer2CliMsg.HP = HP;
            mSer2CliMsg.StateTime = StateTime;
            mSer2CliMsg.StateDuration = StateDuration;
            mUnit.Mgr.GetRoot().Sc2Cs.Collect(mSer2CliMsg);
        }

        public virtual void UpdateUID(int id)
        {
            mSer2CliMsg.SetEntityUID(id);
        }
        /// <summary>
        /// Appends the hit info for the next message; the originator is unused here. The message
        /// holds the hit info until ResetMsg returns it to the pool.
        /// </summary>
        public virtual void UpdateHitinfoMsg(ScUnit originator, ScHitInfo hitinfo)
        {
            mSer2CliMsg.HitInfos.Add(hitinfo);
        }

        public virtual void SetHitMode(int mode)
        {
            mSer2CliMsg.HitMode = mode;
        }

        public virtual void UpdateSkillLuanch(int skill_id)
        {
            mSer2CliMsg.SkillLuanchInfos.Add(skill_id);
        }

        /// <summary>
        /// Returns every queued hit info to the pool and empties both lists. It has to run after
        /// the message has been consumed; otherwise old entries accumulate into later messages.
        /// </summary>
        public virtual void ResetMsg()
        {
            for (int index = 0, total = mSer2CliMsg.HitInfos.Count; index < total; index++)
            {
                ObjectPool<ScHitInfo>.Release(mSer2CliMsg.HitInfos[index]);
            }
            mSer2CliMsg.HitInfos.Clear();
            mSer2CliMsg.SkillLuanchInfos.Clear();
        }

        #region attack weight related
        public virtual int GetAttType()
        {
            return 0;
        }

        public virtual int GetAttackWeight()
        {
            return 0;
        }
        #endregion

        protected List<ScCollider> mCollider = null;
        /// <summary>
        /// 碰撞体列表
        /// </summary>
        public List<ScCollider> Collider
        {
            get
            {
                return mCollider;
            }
        }

        /// <summary>
        /// 查询最近的碰撞体
        /// </summary>
        /// <param name="source">目标点</param>
        /// <returns></returns>
        public ScCollider GetNearestCollider(fVector3 source)
        {
            // With fewer than two colliders, it picks one through the root random generator.
            // Otherwise it weights each collider by the squared distance from its bound centre to
            // the point, sorts the shared list in place with the filter's nearest comparer, and
            // returns the first entry; this reorders Collider for every caller.
            if (mCollider.Count < 2)
            {
                return mCollider[mUnit.UnitMgr.GetRoot().Random.Range(0, mCollider.Count - 1)];
            }
            else
            {
                for (int idx = 0, ct = mCollider.Count; idx < ct; idx++)
                {
                    mCollider[idx].Weight = (mCollider[idx].Bound.CenterPoint - source).sqrMagnitude;
                }

                mCollider.Sort(mUnit.UnitMgr.Filter.nearestComparer);
                return mCollider[0];
            }
        }


        #region astar
        /// <summary>
        /// Bounds of the area this unit tags in the pathfinding graph; one unit in size, and
        /// centred on the unit when locked.
        /// </summary>
        protected Bounds mAStartGUOBounds;

        private GraphUpdateObject mPreGUO = null;
        private bool mEnableGUO = false;

        /// <summary>
        /// Enables space locking; the centre's y is zeroed here, and LockSpace later moves the
        /// centre to the current position.
        /// </summary>
        protected void CreateGUO(fVector3 center)
        {
            center.y = 0;
            mAStartGUOBounds = new Bounds(center, fVector3.one);
            mEnableGUO = true;
        }

        /// <summary>
        /// Clears any previous lock first, so only one area is tagged at a time. It then sets tag 2
        /// on the nodes inside the bounds without changing walkability or penalties.
        /// </summary>
        public void LockSpace()
        {
            if (!mEnableGUO) return;

            UnlockSpace();

            Bounds bds = mAStartGUOBounds;
            bds.center = mUnit.CurPos;
            mAStartGUOBounds = bds;

            mPreGUO = new GraphUpdateObject(mAStartGUOBounds);
            mPreGUO.modifyWalkability = false;
            mPreGUO.setWalkability = false;
            mPreGUO.addPenalty = 0;
            mPreGUO.updatePhysics = false;
            mPreGUO.updateErosion = true;
            mPreGUO.resetPenaltyOnPhysics = false;
            mPreGUO.modifyTag = true;
            mPreGUO.setTag = 2;
            mUnit.Mgr.GetRoot().Astar.UpdateGraphs(mPreGUO);
        }

        /// <summary>
        /// Reapplies the same update object with tag 0 to undo the lock, then forgets it. Does
        /// nothing when locking is disabled or nothing is locked.
        /// </summary>
        public void UnlockSpace()
        {
            if (!mEnableGUO) return;
            if (mPreGUO == null) return;

            mPreGUO.modifyTag = true;
            mPreGUO.setTag = 0;
            mUnit.Mgr.GetRoot().Astar.UpdateGraphs(mPreGUO);
            mPreGUO = null;
        }
        #endregion

        #region quad space related
        /// <summary>
        /// Quad-space hooks; they are empty in the base class, so a unit that does not override
        /// them does no spatial registration.
        /// </summary>
        public virtual ScCollider GetBaseCollider()
        {
            return null;
        }

        public virtual void RegisterQuadSpace()
        { }

        protected virtual void RemoveQuadSpace()
        { }

        public virtual void UpdateQuadSpace()
        { }

        #endregion

        #region filter 
        /// <summary>
        /// Whether this unit is currently registered with the unit manager as a point-fire target.
        /// </summary>
        protected bool mIsPointFileTarget = false;

        /// <summary>
        /// Only clears the local flag; if the buff is still on, the next update registers the unit
        /// again.
        /// </summary>
        public void _ResetPointFileTargetState()
        {
            mIsPointFileTarget = false;
        }

        /// <summary>
        /// Acts only when the buff value differs from the registered state, so the manager sees
        /// exactly one add or remove per transition.
        /// </summary>
        protected virtual void UpdatePointFileTarget()
        {
            bool isPointTarget = mBuffPointFireTarget.BCurValue;
            if (mIsPointFileTarget == isPointTarget) return;
            if (isPointTarget)
            {
                mUnit.UnitMgr.AddPointFireTarget(mUnit);
            }
            else
            {
                mUnit.UnitMgr.RemovePointFireTarget(mUnit);
            }
            mIsPointFileTarget = isPointTarget;
        }

        /// <summary>
        /// Scratch field shared by both filters.
        /// </summary>
        private ScUnit _tmp_unit;

        /// <summary>
        /// 从以collider组式组织的unit列表中筛选出不被阻挡的unit
        /// </summary>
        /// <param name="colliders"></param>
        /// <returns></returns>
        public ScUnit FiltUnit4Barrier(List<ScCollider> colliders)
        {
            // Returns the first collider owner, in list order, whose straight path from this
            // unit's position is not blocked by a barrier. Colliders without an owner are skipped,
            // and it returns null if none qualifies.
            if (colliders == null || colliders.Count == 0) return null;
            for (int index = 0, endindex = colliders.Count; index < endindex; index++)
            {
                _tmp_unit = colliders[index].HoldObj;
                if (_tmp_unit == null)
                {
                    continue;
                }
                else if (!mUnit.UnitMgr.GetRoot().SpaceList.IsBlockInBarrierArea(mUnit.CurPos, _tmp_unit.CurPos))
                {
                    return _tmp_unit;
                }
            }
            return null;
        }

        public static int SearchEnemyCount = 0;

        public void FiltUnit4Barriers(List<ScUnit> output, List<ScCollider> colliders, int maxcount)
        {
            // Appends up to maxcount unblocked owners, in collider order, without clearing output;
            // a maxcount of 0 or less, or an empty list, adds nothing. Example: maxcount 2 with
            // owner A blocked and B, C and D clear adds B and C, then stops.
            if (output == null || maxcount <= 0) return;
            if (colliders == null || colliders.Count == 0) return;

            int index = maxcount;
            for (int i = 0, count = colliders.Count; i < count; i++)
            {
                if (index <= 0) return;
                _tmp_unit = colliders[i].HoldObj;
                if (_tmp_unit == null)
                {
                    continue;
                }
                else if (!mUnit.UnitMgr.GetRoot().SpaceList.IsBlockInBarrierArea(mUnit.CurPos, _tmp_unit.CurPos))
                {
                    index--;
                    output.Add(_tmp_unit);
                }
            }
        }
        #endregion
    }
}
