/*
 * Animates one phalanx in a scripted PVP battle scene. InsPhalanx creates its units from the
 * phalanx's display armies and stores each one in parallel per-slot arrays. Movable kinds also get
 * a grid-bound ScPVPUnit in the same slot. Update is called every frame: with no pending attack it
 * runs the idle state machine (ResetUnitState, then UpdateUnitState). After Attack, each living
 * unit instead launches its skill operators at units of the target phalanx until the attack time
 * runs out. The battle's shared OnHurtCallBack drives OnHurt, which removes target units down to a
 * required survivor count. ClearAttack then trims any surplus and unsubscribes.
 */
using System;
using UnityEngine;
using Fixedpoint;
using Pathfinding;
using Bravetec.Skill;
using Bravetec.Unit;

namespace Bravetec.SLGPVP
{
    public class ScBattPhalanx
    {
        int mPhalanxID;
        ScSLGPhalanx mPhalanx;
        Vector3 mPos;
        Vector3 mBuffPos;
        Vector3 mForward;
        ScSLGPVPBattle mBattle;
        int mTeamID;
        /// <summary>
        /// mUnits, mPVPUnits and every per-unit array below share one slot index; a dead slot holds
        /// null in both mUnits and mPVPUnits.
        /// </summary>
        ScUnit[] mUnits  = null;
        ScPVPUnit[] mPVPUnits = null;
        float[] mRunDelays = null;

        private enum UnitState
        {
            US_IDLE = 0,
            US_Enter_Run,
            US_Run,
            Us_Enter_Attack,
            Us_Attack
        }
        /// <summary>
        /// Idle state per slot, reassigned by ResetUnitState and advanced by UpdateUnitState.
        /// </summary>
        UnitState[] mUnitStates = null;
        /// <summary>
        /// Seconds left in a unit's idle attack animation, drawn as a whole number from 1 to 4 when
        /// the unit enters Us_Attack.
        /// </summary>
        float[] mAttackState = null;

        ScBattPhalanx mTargetPhalanx = null;
        ScBattCamp mAttackedCamp = null;
        /// <summary>
        /// One target per own slot, filled by Attack from the target phalanx's living units and
        /// cleared by ClearAttack.
        /// </summary>
        ScUnit[] mTargetUnits;
        Vector3[] mUnitPoses;
        Vector3[] mUnitRandomTargetPos;
        int[] mUnitRandomMovePos;
        /// <summary>
        /// Number of target units that must still be alive when the attack ends.
        /// </summary>
        int mTargetNeedLivedNum = 0;

        /// <summary>
        /// Per-slot start delay of 0 to 1 second, so units of one phalanx do not all fire on the
        /// same frame.
        /// </summary>
        float[] mDelayAttack = null;
        /// <summary>
        /// Idle animation delay per slot; -1 means no pending delay.
        /// </summary>
        float[] mDelayIdleAnim;

        bool mNeedUpdateAttack = false;
        float mAttackTime = 0f;
        float mAttackTotalTime = 0f;
        float mToIdleState = 0f;
        int mTotalNum = 0;

        float mTargetResidueHp = 0;
        int mAttackType;
        /// <summary>
        /// One-shot flags, set by Attack, so the hurt, HP and restraint messages are pushed only
        /// once per attack.
        /// </summary>
        bool mShowHurt = false;
        long mHurt = 0;
        bool mShowRestraint = false;
        /// <summary>
        /// When set, the target side's HP in the camp state message is read from atCampHp instead
        /// of tCampHp.
        /// </summary>
        bool mIsAssist = false;

        /// <summary>
        /// Scratch vector that carries world x and z into the 2D grid conversions.
        /// </summary>
        Vector2 pos2;

        public ScSLGPhalanx Phalanx { get { return mPhalanx; } }
        public Vector3 Pos { get { return mPos; } }
        public Vector3 BuffPos { get { return mBuffPos; } }
        public Vector3 Forward { get { return mForward; } }
        public bool isAttacking { get { return mNeedUpdateAttack; } }
        public int TotalNum { get { return mTotalNum; } }

        /// <summary>
        /// While true, the next idle update reassigns every slot's state; Update sets it on every
        /// attack frame so the states are rebuilt once the attack ends.
        /// </summary>
        public bool mResetUnitState = false;

        /// <summary>
        /// Returns null both for an index outside 0..mTotalNum-1 and for a dead slot.
        /// </summary>
        public ScUnit GetUnit(int index)
        {
            if (index >= 0 && index < mTotalNum)
                return mUnits[index];
            return null;
        }

        public ScPVPUnit GetPVPUnit(int index)
        {
            if (index >= 0 && index < mTotalNum)
                return mPVPUnits[index];
            return null;
        }

        /// <summary>
        /// Scans circularly from the folded index and returns the first living slot. For example,
        /// with 5 slots where slots 2 and 3 are dead, index 2 gives 4. If every slot is dead, the
        /// scan comes back to i and returns it, and that slot is empty.
        /// </summary>
        private int GetNextValidTarget(int index)
        {
            int i = index;
            // An index past the end is folded back as index % mTotalNum; for example, with 10
            // units index 12 becomes 2.
            if (index != 0 && index >= mTotalNum)
            {
                i = index % mTotalNum;
            }

            if (mUnits[i] != null)
            {
                return i;
            }

            int j = i;

            j++;

            if (j >= mTotalNum)
                j = 0;

            while (mUnits[j] == null)
            {
                j++;

                if (j >= mTotalNum)
                    j = 0;

                if (j == i)
                {
                    break;
                }
            }
			
			return j;
        }

        /// <summary>
        /// Counts non-null slots; zero before InsPhalanx has allocated anything.
        /// </summary>
        public int GetLivedNum()
        {
            if (mUnits == null)
                return 0;

            int alive = 0;

            for (int i = 0; i < mUnits.Length; i++)
            {
                if (mUnits[i] != null)
                    alive++;
            }

            return alive;
        }

        /// <summary>
        /// Matches by reference; a unit that is not in this phalanx leaves everything unchanged. On
        /// a match the unit's HP is set to 0, both slots are cleared and the grid unit is
        /// destroyed.
        /// </summary>
        public void DeadUnit(ScUnit unit)
        {
            if (mUnits == null)
                return;

            for (int i = 0; i < mUnits.Length; i++)
            {
                if (mUnits[i] == unit)
                {
                    mUnits[i].UnitAttribute.SetHp(0);
                    mUnits[i] = null;
                    if (mPVPUnits[i] != null)
                    {
                        mPVPUnits[i].Destroy();
                        mPVPUnits[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Kills the first num living units in slot order, not chosen at random. A num of zero or
        /// less does nothing, and a num above the living count kills them all.
        /// </summary>
        public void DeadUnit4Num(int num)
        {
            if (mUnits == null)
                return;

            if (num <= 0)
                return;

            for (int i = 0; i < mUnits.Length; i++)
            {
                if (num <= 0)
                    return;

                if (mUnits[i] != null)
                {
                    mUnits[i].UnitAttribute.SetHp(0);
                    mUnits[i] = null;
                    if (mPVPUnits[i] != null)
                    {
                        mPVPUnits[i].Destroy();
                        mPVPUnits[i] = null;
                    }
                    num--;
                }
            }
        }

        /// <summary>
        /// Only stores its inputs; no arrays exist until InsPhalanx runs, and the methods that
        /// check mUnits for null rely on that.
        /// </summary>
        public ScBattPhalanx(ScSLGPVPBattle battle, int id, Vector3 pos, Vector3 forward, int teamid, ScSLGPhalanx phalanx)
        {
            mBattle = battle;
            mTeamID = teamid;
            mPos = pos;
            mForward = forward;
            mPhalanxID = id;
            mPhalanx = phalanx;
        }

        public void SetAttackedCamp(ScBattCamp attacked_camp)
        {
            mAttackedCamp = attacked_camp;
        }
        /// <summary>
        /// Phalanx types 7 and above never move. The same test also gates idle animations and
        /// changes the type used for restraint lookups.
        /// </summary>
        public bool EnableMoving()
        {
            if (mPhalanx.PhalanxType >= 7)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Array sizes come from the counts of display armies 0 and 1. With zero units the method
        /// returns before allocating, so mUnits stays null.
        /// </summary>
        public void InsPhalanx()
        {
            ScArmy[] to_display_armys = mPhalanx.ToDisplayArmys();

            int total_army_num = to_display_armys[0].Count
                + to_display_armys[1].Count;

            if (total_army_num == 0)
                return;

            int count = 0;

            mTotalNum = total_army_num;
            mUnits = new ScUnit[mTotalNum];
            mPVPUnits = new ScPVPUnit[mTotalNum];
            mTargetUnits = new ScUnit[mTotalNum];
            mDelayAttack = new float[mTotalNum];
            mDelayIdleAnim = new float[mTotalNum];
            mUnitStates = new UnitState[mTotalNum];
            mUnitPoses = new Vector3[mTotalNum];
            mRunDelays = new float[mTotalNum];
            mUnitRandomTargetPos = new Vector3[mTotalNum];
            mUnitRandomMovePos = new int[mTotalNum*2];
            mAttackState = new float[mTotalNum];
            // Makes the first idle update assign a state to every slot.
            mResetUnitState = true;
            pos2.x = mPos.x;
            pos2.y = mPos.z;
            int xx = 0, zz = 0;

            mBattle.GridMap.WorldToGridPos(pos2, ref xx, ref zz);
            // Left and right flat phalanxes replace the computed grid cell with fixed cells.
            if (mPhalanx.PhalanxType == (int)ScSLGPhalanxType.SPT_LEFTFLAT)
            {
                xx = 26;
                zz = 0;
            }
            else if (mPhalanx.PhalanxType == (int)ScSLGPhalanxType.SPT_RIGHTFLAT)
            {
                xx = 0;
                zz = 0;
            }


            int live_soldier_num = 0;
            for (int i = 0; i < to_display_armys.Length; i++)
            {
                for (int j = 0; j < to_display_armys[i].Count; j++)
                {
                    // Build units get no grid unit, so they never move or take part in the grid
                    // updates.
                    if (to_display_armys[i].ArmyType == (int)ScSLGArmyType.SAT_BUILD)
                    {
                        int baseid = to_display_armys[i].ID;
                        mUnitPoses[count] = Vector3.zero;
                        // count is the running slot index, so the layout entry used is the unit's
                        // slot, not its index within its army.
                        mUnits[count] = mBattle.CreateBuild(baseid, mUnitPoses[count] + mBattle.Info.MGLayout[count], mForward, mTeamID);
                        ++count;
                    }
                    else if (to_display_armys[i].ArmyType == (int)ScSLGArmyType.SAT_TOWER)
                    {
                        int baseid = to_display_armys[i].ID;
                        mUnitPoses[count] = Vector3.zero;
                        mUnits[count] = mBattle.CreateBuild(baseid, mUnitPoses[count] + mBattle.Info.PLayout[count], mForward, mTeamID);
                        pos2.x = (float)mUnits[count].CurPos.x;
                        pos2.y = (float)mUnits[count].CurPos.z;
                        int girdX = 0, girdY = 0;
                        mBattle.GridMap.WorldToGridPos(pos2, ref girdX, ref girdY);
                        mPVPUnits[count] = mBattle.CreatePvPUnit(girdX, girdY, 1, 1, 4, mUnits[count], mPVPUnits);
                        ++count;
                    }
                    else
                    {
                        bool tag = to_display_armys[i].ArmyType == (int)ScSLGArmyType.SAT_COMMANDO;
                        int baseid = to_display_armys[i].ID;
                        // Skin armies add a fixed offset to the base id before the unit is
                        // created.
                        if (to_display_armys[i].ArmyType == (int)ScSLGArmyType.SAT_SKIN)
                        {
                            baseid = to_display_armys[i].ID+3000000;
                        }
                        mUnitPoses[count] = Vector3.zero;
                        mUnits[count] = mBattle.CreateUnit(baseid, mUnitPoses[count] + mPos, mForward, mTeamID);
                        // mForward.x is truncated to an int before scaling: a forward x of 1 gives
                        // -2, -1 gives 2, and 0.7 gives 0.
                        mPVPUnits[count] = mBattle.CreatePvPUnit(xx, zz, (int)-1 * (int)mForward.x * 2, 2, tag ? 3 : 2, mUnits[count], mPVPUnits);

                        // Only these units feed mBuffPos, which starts at zero as a field default.
                        mBuffPos += (Vector3)mUnits[count].CurPos;
                        ++count;
                        ++live_soldier_num;
                    }
                }
            }

            // Averages the summed positions: soldiers at x 2 and x 4 give a buff x of 3. With no
            // such units, the phalanx position is used.
            if (live_soldier_num == 0)
                mBuffPos = mPos;
            else
                mBuffPos /= live_soldier_num;
            RefrushIdleAnimData();
        }

        /// <summary>
        /// Only the x and z of offset are used. Each grid unit is first re-seated on the phalanx
        /// cell, with a footprint taken from PhalanxSizes for this type. Its target point is then
        /// set to the cell under its unit's current position plus the offset.
        /// </summary>
        public void SetPVPUintOffset(Vector3 offset)
        {
            if (!EnableMoving())
                return;

            pos2.x = mPos.x;
            pos2.y = mPos.z;
            int xx = 0, zz = 0;

            mBattle.GridMap.WorldToGridPos(pos2, ref xx, ref zz);

            for (int i = 0; i < mTotalNum; i++)
            {
                if (mPVPUnits[i] != null)
                {
                    mBattle.SetPVPUnit(mPVPUnits[i], xx, zz, -1 * (int)mForward.x * ScSLGPVPBattle.PhalanxSizes[mPhalanx.PhalanxType], ScSLGPVPBattle.PhalanxSizes[mPhalanx.PhalanxType], mPVPUnits[i].GriObj.size, mPVPUnits, true);
                    pos2.x = (float)mUnits[i].CurPos.x + offset.x;
                    pos2.y = (float)mUnits[i].CurPos.z + offset.z;
                    int gx = 0, gy = 0;
                    mBattle.GridMap.WorldToGridPos(pos2, ref gx, ref gy);
                    mPVPUnits[i].SetTargetPoint(gx, gy);
                }
            }
        }
        /// <summary>
        /// Has an effect only on carrier phalanxes. Update calls it on every frame of battle round
        /// 1, so a later change to EnableTry during that round is overwritten.
        /// </summary>
        public void UnenableCarrierMove()
        {
            if (mPhalanx.PhalanxType != (int)ScSLGPhalanxType.SPT_CARRIER)
                return;

            for (int i = 0; i < mTotalNum; i++)
            {
                if (mPVPUnits[i] != null)
                {
                    mPVPUnits[i].EnableTry = false;
                }
            }
        }
        /// <summary>
        /// Resets each grid unit but keeps it in its slot.
        /// </summary>
        public void RemovePVPUnit2Free()
        {
            for (int i = 0; i < mTotalNum; i++)
            {
                if (mPVPUnits[i] != null)
                {
                    mPVPUnits[i].Reset();
                }
            }
        }
        /// <summary>
        /// Steps every grid unit by _dt; immobile types are never stepped.
        /// </summary>
        public void UpdatePVPMoved(float _dt)
        {
            if (!EnableMoving())
                return;

            for (int i = 0; i < mTotalNum; i++)
            {
                if (mPVPUnits[i] != null)
                {
                    mPVPUnits[i].Update(_dt);
                }
            }
        }

        /// <summary>
        /// Requires an active attack, since mTargetPhalanx must be non-null. Any target units still
        /// above the survivor count are killed in slot order: 6 alive with 2 needed kills 4. If
        /// OnHurt has already reached the count, v is 0 and nothing dies.
        /// </summary>
        public void ClearAttack()
        {
            int v = mTargetPhalanx.GetLivedNum() - mTargetNeedLivedNum;
            mTargetPhalanx.DeadUnit4Num(v);

            mTargetPhalanx = null;
            mNeedUpdateAttack = false;
            mShowHurt = false;
            mShowRestraint = false;

            mToIdleState = 4f;

            // Balances the subscription made in Attack, so OnHurt stops reacting to hits from
            // other phalanxes.
            mBattle.OnHurtCallBack -= OnHurt;
            for (int i = 0, iMax = mTargetUnits.Length; i < iMax; i++)
            {
                mTargetUnits[i] = null;
            }
        }

        /// <summary>
        /// The callback is battle-wide, so it fires for hurt units of any phalanx. DeadUnit only
        /// removes the unit if it is in the target phalanx.
        /// </summary>
        void OnHurt(ScUnit unit, float hurt)
        {
            if (mTargetPhalanx == null)
                return;

            // Types 7 and above are lowered by 2 before the restraint lookup, so type 8 is looked
            // up as 6. Passing false lets only a negative relation show, above the target.
            int restraint = ScSLGCamp.PT2RestraintRelation(mPhalanx.PhalanxType >= 7 ? mPhalanx.PhalanxType - 2 : mPhalanx.PhalanxType, mTargetPhalanx.Phalanx.PhalanxType >= 7 ? mTargetPhalanx.Phalanx.PhalanxType - 2 : mTargetPhalanx.Phalanx.PhalanxType);
            UpdateRestraint(false, restraint);
            // Stops removing units once the living count has fallen to the required survivors.
            if (mTargetPhalanx.GetLivedNum() > mTargetNeedLivedNum)
            {
                mTargetPhalanx.DeadUnit(unit);
            }
        }

        /// <summary>
        /// Ignored when the target is null, has no living units, or already has exactly
        /// need_lived_num living units. Otherwise it subscribes OnHurt once for each accepted call,
        /// and ClearAttack removes one subscription. InsPhalanx must have run first, because
        /// mTargetUnits is used here.
        /// </summary>
        public void Attack(ScBattPhalanx phalanx, float attack_time, long hurt, float hp, int attack_type, int need_lived_num, bool isAssist = false)
        {
            if (phalanx == null)
                return;

            int ll = phalanx.GetLivedNum();

            if (ll == 0)
                return;

            if (ll == need_lived_num)
                return;

            mIsAssist = isAssist;
            mAttackType = attack_type;
            mTargetResidueHp = hp;
            mHurt = hurt;
            mTargetNeedLivedNum = need_lived_num;
            mBattle.OnHurtCallBack += OnHurt;

            mAttackTotalTime = attack_time;
            mTargetPhalanx = phalanx;
            mNeedUpdateAttack = true;

            mShowHurt = true;
            mShowRestraint = true;

            ScUnit target_unit = null;
            mAttackTime = 0f;

            int validID = 0;

            // Spreads own units over the target's living units in turn. With target slots 0 and 2
            // alive out of 3, and 3 own slots, the picks are 0, then 2, then a wrap back to 0. If
            // GetUnit returns null, the previous pick is reused.
            for (int i = 0, iMax = mTargetUnits.Length; i < iMax; ++i)
            {
                validID = mTargetPhalanx.GetNextValidTarget(validID); //确定开始逐个造成伤害的目标排兵

                if (mTargetPhalanx.GetUnit(validID) != null)
                {
                    target_unit = mTargetPhalanx.GetUnit(validID);
                }

                validID++;
                mTargetUnits[i] = target_unit;
            }

            ScUnit unit;
            for (int j = 0, jMax = mUnits.Length; j < jMax; j++)
            {
                unit = mUnits[j];
                if (unit == null)
                {
                    continue;
                }
                IScSkillOperator iso = null;
                // Resets every skill operator so each one reports done and can launch on the first
                // attack frame.
                for (int i = 0, iMax = unit.UnitAttribute.SkillOperators.Count; i < iMax; i++)
                {
                    iso = unit.UnitAttribute.SkillOperators[i];
                    if (iso != null)
                    {
                        iso.Reset();
                    }
                }
            }

            for (int i = 0, iMax = mUnits.Length; i < iMax; i++)
                mDelayAttack[i] = UnityEngine.Random.Range(0f, 1f);
        }

        /// <summary>
        /// A unit whose delay is already -1 is skipped. A unit with a positive delay counts down;
        /// when the delay expires it becomes -1 and the unit gets animation state 3 on that frame
        /// only.
        /// </summary>
        void UpdateIdleAnim(float dt)
        {
            if (this.mPhalanx.PhalanxType >= 7)
                return;

            ScSoldierAttribute soldier_att = null;

            ScUnit mUnit;
            for (int j = 0, jMax = mUnits.Length; j < jMax; j++)
            {
                mUnit = mUnits[j];
                if (mUnit == null)
                {
                    continue;
                }
                if (mDelayIdleAnim[j] == -1f)
                    continue;

                if (mDelayIdleAnim[j] > 0f)
                {
                    mDelayIdleAnim[j] -= dt;

                    if (mDelayIdleAnim[j] <= 0f)
                        mDelayIdleAnim[j] = -1f;
                    else
                        continue;
                }

                soldier_att = mUnit.SoldierAttribute as ScSoldierAttribute;
                if (soldier_att != null)
                {
                    soldier_att.AdvancedAnimState = 3;
                }
            }
        }

        /// <summary>
        /// Acts only once for each time mResetUnitState is set. Dead slots go to idle and every
        /// living unit goes to Us_Enter_Attack, so the next UpdateUnitState picks a new attack spot
        /// for it.
        /// </summary>
        public void ResetUnitState()
        {
            if (mUnits == null)
                return;
            if (!mResetUnitState)
                return;

            ScUnit mUnit;
            for (int i = 0, iMax = mUnits.Length; i < iMax; i++)
            {
                mUnit = mUnits[i];
                if (mUnit == null)
                {
                    mUnitStates[i] = UnitState.US_IDLE;
                }
                else
                {
                    int v = 0;
                    if (mUnit.UnitType == ScUnitType.SUT_CARRIER || !EnableMoving())
                    {
                        mUnitStates[i] = UnitState.Us_Enter_Attack;
                    }
                    else
                    {
                        v = UnityEngine.Random.Range(0, 100);
                        {
                            mUnitStates[i] = UnitState.Us_Enter_Attack;
                        }
                    }
                }
            }

            mResetUnitState = false;
        }

        public void UpdateIdle(float _dt)
        {
            ResetUnitState();
            UpdateUnitState(_dt);
        }

        /// <summary>
        /// The first living grid unit is always sampled. After that, each further unit either stops
        /// the walk (Range(0, 100) &gt; 50, which is 49 of the 100 values) or replaces the sample.
        /// rpos.y is left unchanged, and false is returned when no grid unit exists.
        /// </summary>
        public bool GetRandomTargetPos(ref Vector3 rpos)
        {
            if (mPVPUnits == null)
                return false;

            Vector2 rr = Vector2.zero;
            bool got = false;
            for (int i = 0, iMax = mPVPUnits.Length; i < iMax; i++)
            {
                if (mPVPUnits[i] != null)
                {
                    if (got)
                    {
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                            break;
                        }
                    }
                    else
                    {
                        got = true;
                    }

                    int x = 0, y = 0;
                    // The sample is a random cell around the unit's grid object, converted back to
                    // world x and z.
                    mBattle.GridMap.GetRandomPosInRound(mPVPUnits[i].GriObj, ref x, ref y);
                    mBattle.GridMap.GridToWorldPos(x, y, ref rr);
                }
            }
            if (got)
            {
                rpos.x = rr.x;
                rpos.z = rr.y;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Advances each living unit through its idle state. Us_Enter_Run passes straight to
        /// Us_Enter_Attack, and Us_Run waits for the grid move to finish. Us_Attack plays an attack
        /// animation toward a random spot of the attacked camp. Units without an attacked camp or
        /// spot fall back to US_IDLE.
        /// </summary>
        public void UpdateUnitState(float dt)
        {
            if (mUnits == null)
                return;

            ScSoldierAttribute soldier_att = null;

            Vector3 to_target_pos = Vector3.zero;

            for (int i = 0, iMax = mUnits.Length; i < iMax; i++)
            {
                if (mUnits[i] == null)
                {
                    continue;
                }
                switch (mUnitStates[i])
                {
                    case UnitState.Us_Enter_Attack:
                        {
                            if (mAttackedCamp == null)
                            {
                                mUnitStates[i] = UnitState.US_IDLE;
                            }
                            else
                            {
                                if (!mAttackedCamp.GetRandomAttackPos(ref to_target_pos))
                                {
                                    mUnitStates[i] = UnitState.US_IDLE;
                                }
                                else
                                {
                                    mUnitRandomTargetPos[i] = to_target_pos;
                                    mUnitStates[i] = UnitState.Us_Attack;
                                    // Range with int arguments excludes the upper bound, so the
                                    // duration is 1, 2, 3 or 4 seconds.
                                    mAttackState[i] = UnityEngine.Random.Range(1, 5);
                                }
                            }
                        }
                        break;
                    case UnitState.Us_Attack:
                        {
                            if (mPVPUnits[i] != null)
                            {
                                // A unit still moving on the grid keeps its state and counter
                                // until the move ends.
                                if (mPVPUnits[i].needMoved || mPVPUnits[i].mNeedUpdateObj)
                                {
                                    continue;
                                }
                            }
                            mAttackState[i] -= dt;
                            if (mAttackState[i] <= 0f)
                            {
                                // When any one unit's counter expires, all units get new states on
                                // the next idle frame.
                                mResetUnitState = true;
                            }
                            else
                            {
                                soldier_att = mUnits[i].SoldierAttribute as ScSoldierAttribute;
                                to_target_pos = mUnitRandomTargetPos[i];
                                if (mUnits[i] != null)
                                {
                                    Vector3 dir = (to_target_pos - (Vector3)mUnits[i].CurPos).normalized;

                                    if (mUnits[i].UnitType == ScUnitType.SUT_SOLDIER)
                                    {
                                        mUnits[i].SetCurDir(dir);
                                    }
                                    else if (mUnits[i].UnitType == ScUnitType.SUT_CARRIER)
                                    {
                                        // Carriers turn 40% of the way toward the spot each frame
                                        // and launch only once they are within 0.5 degrees.
                                        // Soldiers face the spot at once.
                                        if (Vector3.Angle(mUnits[i].TargetDir, dir.normalized) < 0.5f)
                                        {
                                            mUnits[i].SetTargetDir(dir);
                                        }
                                        else
                                        {
                                            mUnits[i].SetTargetDir(Vector3.Lerp(mUnits[i].TargetDir, dir.normalized, 0.4f));
                                            continue;
                                        }
                                    }

                                    IScSkillOperator iso = null;
                                    for (int jo = 0, jo_max = mUnits[i].UnitAttribute.SkillOperators.Count; jo < jo_max; jo++)
                                    {
                                        iso = mUnits[i].UnitAttribute.SkillOperators[jo];
                                        if (iso != null)
                                        {
                                            // The first operator that is not done stops the loop,
                                            // so operators after it wait; Update instead skips it
                                            // and tries the rest.
                                            if (!iso.isDone())
                                                break;

                                            // Launched with a null target unit, so this is only an
                                            // animation toward a world point.
                                            iso.Launch(mUnits[i], mUnits[i].CurPos, to_target_pos, mUnits[i].TargetDir, jo, null);
                                            if (mPVPUnits[i] != null)
                                                mPVPUnits[i].Stop();

                                            if (soldier_att != null)
                                            {
                                                soldier_att.AdvancedAnimState = 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case UnitState.US_Enter_Run:
                        {
                            mUnitStates[i] = UnitState.Us_Enter_Attack;
                        }
                        break;
                    case UnitState.US_Run:
                        {
                            if (mPVPUnits[i] == null || !EnableMoving())
                            {
                                mUnitStates[i] = UnitState.US_IDLE;
                            }
                            else if (!mPVPUnits[i].needMoved && !mPVPUnits[i].mNeedUpdateObj)
                            {
                                mUnitStates[i] = UnitState.Us_Enter_Attack;
                            }
                        }
                        break;
                    // Idle units that are not moving get animation state 3 on every frame.
                    case UnitState.US_IDLE:
                        {
                            if (mPVPUnits[i] != null)
                            {
                                if (mPVPUnits[i].needMoved || mPVPUnits[i].mNeedUpdateObj)
                                {
                                    continue;
                                }
                            }
                            soldier_att = mUnits[i].SoldierAttribute as ScSoldierAttribute;
                            if (soldier_att != null)
                            {
                                soldier_att.AdvancedAnimState = 3;
                            }
                        }
                        break;
                }
            }
        }

        #region Test IdleAnim
        /// <summary>
        /// Each slot's delay is first cleared to -1. Each living unit then has a 4 in 9 chance
        /// (values 1 to 4 of 1 to 9) of a 0.5 to 2 second delay.
        /// </summary>
        private void RefrushIdleAnimData()
        {
            if (this.mPhalanx.PhalanxType >= 7)
                return;

            if (mUnits == null)
                return;

            for (int i = 0, iMax = mUnits.Length; i < iMax; i++)
            {
                mDelayIdleAnim[i] = -1f;
                if (mUnits[i] == null)
                {
                    continue;
                }
                int a = UnityEngine.Random.Range(1, 10);
                if (a < 5)
                {
                    mDelayIdleAnim[i] = UnityEngine.Random.Range(0.5f, 2f);
                }
            }
        }
        #endregion

        /// <summary>
        /// A positive counter value shows above the attacker once, when it fires. A negative one
        /// shows above the target once, on the first OnHurt.
        /// </summary>
        void UpdateRestraint(bool attack, int r)
        {
            // Shows at most once per attack, because either branch clears the flag.
            if (!mShowRestraint)
                return;
            if (r > 0 && attack)
            {
                // The value shown is this phalanx's type multiplied by the relation.
                mBattle.PushMsg(new ScSLGPVPMsg(mPos, mForward, (int)ScSLGPVPDisMsgType.SRT_RESTRAINT, mPhalanx.PhalanxType * r));
                mShowRestraint = false;
                return;
            }
            if (r < 0 && !attack)
            {
                mBattle.PushMsg(new ScSLGPVPMsg(mTargetPhalanx.Pos, mTargetPhalanx.Forward, (int)ScSLGPVPDisMsgType.SRT_RESTRAINT, mTargetPhalanx.Phalanx.PhalanxType * r));
                mShowRestraint = false;
            }
        }

        /// <summary>
        /// Runs the idle path when no attack is active. Otherwise it runs the attack until
        /// mAttackTime reaches mAttackTotalTime, and on that frame ClearAttack runs instead of any
        /// launch.
        /// </summary>
        public void Update(float dt)
        {
            ScSoldierAttribute soldier_att = null;

            if (mBattle.BattleRound == 1)
            {
                UnenableCarrierMove();
            }

            if (!mNeedUpdateAttack)
            {
                UpdateIdle(dt);
                return;
            }

            mResetUnitState = true;

            mAttackTime += dt;

            if (mAttackTime >= mAttackTotalTime)
            {
                ClearAttack();
            }
            else
            {
                if (mUnits == null)
                    return;

                ScUnit mUnit;
                for (int i = 0, iMax = mUnits.Length; i < iMax; i++)
                {
                    mUnit = mUnits[i];
                    if (mUnit == null)
                    {
                        continue;
                    }
                    if (mDelayAttack[i] > 0f)
                    {
                        // The whole frame's dt is spent on the delay, so a unit starts firing on
                        // the frame after its delay reaches zero or below.
                        mDelayAttack[i] -= dt;
                        continue;
                    }

                    if (mPVPUnits[i] != null)
                    {
                        // Firing units are halted so they do not slide across the grid while
                        // attacking.
                        if (mPVPUnits[i].needMoved || mPVPUnits[i].mNeedUpdateObj)
                        {
                            mPVPUnits[i].Stop();
                        }
                    }

                    soldier_att = mUnit.SoldierAttribute as ScSoldierAttribute;

                    if (mUnit != null && mTargetUnits[i] != null)
                    {
                        Vector3 dir = (mTargetUnits[i].CurPos - mUnit.CurPos).normalized;

                        if (mUnit.UnitType == ScUnitType.SUT_SOLDIER)
                        {
                            mUnit.SetCurDir(dir);
                        }
                        else if (mUnit.UnitType == ScUnitType.SUT_CARRIER)
                        {
                            if (Vector3.Angle(mUnit.TargetDir, dir.normalized) < 0.5f)
                            {
                                mUnit.SetTargetDir(dir);
                            }
                            else
                            {
                                mUnit.SetTargetDir(Vector3.Lerp(mUnit.TargetDir, dir.normalized, 0.4f));
                                continue;
                            }
                        }

                        IScSkillOperator iso = null;
                        for (int j = 0, j_max = mUnit.UnitAttribute.SkillOperators.Count; j < j_max; j++)
                        {
                            iso = mUnit.UnitAttribute.SkillOperators[j];
                            if (iso != null)
                            {
                                // An operator still running is skipped, so the other operators of
                                // the same unit can still launch this frame.
                                if (!iso.isDone())
                                    continue;

                                int restraint = ScSLGCamp.PT2RestraintRelation(mPhalanx.PhalanxType >= 7 ? mPhalanx.PhalanxType - 2 : mPhalanx.PhalanxType, mTargetPhalanx.Phalanx.PhalanxType >= 7 ? mTargetPhalanx.Phalanx.PhalanxType - 2 : mTargetPhalanx.Phalanx.PhalanxType);
                                UpdateRestraint(true, restraint);

                                // Only the first launch of the attack pushes these messages, so
                                // HP, hurt and camp state are reported once per attack.
                                if (mShowHurt)
                                {
                                    mBattle.PushMsg(new ScSLGPVPMsg(mTargetPhalanx.Pos, mTargetPhalanx.Forward, (int)ScSLGPVPDisMsgType.HI_CHANGED, new ScSLGPVPHpInfo(mAttackType, (mTargetPhalanx.Phalanx.IsDefend > 0), mTargetPhalanx.Phalanx.PhalanxType == (int)ScSLGPhalanxType.SPT_CARRIER, mTargetResidueHp)));
                                    mBattle.PushMsg(new ScSLGPVPMsg(mTargetPhalanx.Pos, mTargetPhalanx.Forward, (int)ScSLGPVPDisMsgType.SRT_HURT, new ScSLGPVPHurtInfo(mHurt, restraint)));
                                    if (mBattle.ACamp != null && mBattle.DCamp != null && mBattle.CurAttackRounds != null)
                                    {
                                        // Index 0 holds ACamp's HP and index 1 the other camp's,
                                        // whichever side is the source of the current round. A
                                        // source other than ACamp is treated as DCamp.
                                        float[] hps = new float[2];
                                        if (mBattle.CurAttackRounds.source == mBattle.ACamp)
                                        {
                                            hps[0] = mBattle.CurAttackRounds.sCampHp;
                                            hps[1] = !mIsAssist ? mBattle.CurAttackRounds.tCampHp : mBattle.CurAttackRounds.atCampHp;
                                        }
                                        else
                                        {
                                            hps[1] = mBattle.CurAttackRounds.sCampHp;
                                            hps[0] = !mIsAssist ? mBattle.CurAttackRounds.tCampHp : mBattle.CurAttackRounds.atCampHp;
                                        }
                                        mBattle.PushMsg(new ScSLGPVPMsg(Vector3.zero, Vector3.zero, (int)ScSLGPVPDisMsgType.HC_STATE, new ScSLGPVPState(mBattle.BattleRound, hps)));
                                    }
                                    mShowHurt = false;
                                }

                                // Launches at the unit's assigned target. The resulting hurt
                                // reaches OnHurt through the battle callback.
                                iso.Launch(mUnit, mUnit.CurPos, mTargetUnits[i].CurPos, mUnit.TargetDir, j, mTargetUnits[i]);
                                if (mPVPUnits[i] != null)
                                    mPVPUnits[i].Stop();

                                if (soldier_att != null)
                                {
                                    soldier_att.AdvancedAnimState = 2;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
