/*
 * Moves one weapon projectile for a skill through a per-update state machine (Start, Running, End,
 * then NIL) and applies its hits, buffs, explosions and self-destruction. Update dispatches on
 * mState. UpdateStart aims according to bullet type, then either precomputes a target and range
 * with GetWeaponTarget or leaves hit detection to each step. The running methods advance
 * SkillIns.CurPos along CurDir, and UpdateEnd calls CalculateResult once before disabling. mOldPos
 * and CurPos bound the segment swept in each step, mHitTarget and mHits are filled by the searches
 * and consumed by CalculateResult, and OnEnterPool resets every field so a pooled instance carries
 * nothing into its next use.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Bravetec;
using Bravetec.QuadSpace;
using Bravetec.Unit;
using Bravetec.Util;
using Fixedpoint;

namespace Bravetec.Skill
{
    public class ScSkillWeapon : ScAI
    {
        /// <summary>
        /// Current phase. Update only acts on Start, Running and End, so NIL leaves the instance
        /// idle until OnEnable sets Start again.
        /// </summary>
        private ScSkillWeapon.WState mState;

        /// <summary>
        /// Query rectangle shared by GetWeaponTarget and the three hit checks; each of them
        /// repositions and rescales it before searching.
        /// </summary>
        private ScQuadRect mCollidRect;

        /// <summary>
        /// Lazily casts the skill's data and caches it. If the cast yields null, the next access
        /// tries again. OnEnterPool clears the cache so a reused instance resolves the data of its
        /// new skill.
        /// </summary>
        public ScSkillWeaponData Data
        {
            get
            {
                if (mData == null)
                {
                    mData = SkillIns.Data as ScSkillWeaponData;
                }
                return mData;
            }
        }

        private ScSkillWeaponData mData = null;

        /// <summary>
        /// Skill entity driven by this AI, taken from mAIer.Entity on first access and cached until
        /// OnEnterPool.
        /// </summary>
        public ScSkill SkillIns
        {
            get
            {
                if (mSkill == null)
                {
                    mSkill = mAIer.Entity as ScSkill;
                }
                return mSkill;
            }
        }

        private ScSkill mSkill = null;

        /// <summary>
        /// Position at the start of the current step; together with CurPos it forms the segment the
        /// hit checks sweep.
        /// </summary>
        private fVector3 mOldPos = fVector3.zero;

        /// <summary>
        /// Launch position recorded in UpdateStart. With IgnoreWeaponDis on, the travel limit is
        /// its distance to TargetPos.
        /// </summary>
        private fVector3 mStartPos = fVector3.zero;

        /// <summary>
        /// Distance already travelled. The end tests compare it before the current step is added,
        /// so arrival is detected one update after the projectile reaches its limit.
        /// </summary>
        private fInt mRunDis = (fInt)0;

        private bool mIsValid = true;

        /// <summary>
        /// Unit filter of the root's unit manager, resolved on first use and cached until
        /// OnEnterPool.
        /// </summary>
        public ScUnitFilter UnitFilter
        {
            get
            {
                if (mFilter == null)
                {
                    mFilter = SkillIns.Mgr.GetRoot().UnitMgr.Filter;
                }
                return mFilter;
            }
        }

        private ScUnitFilter mFilter = null;

        /// <summary>
        /// True when UpdateStart precomputed target and range, so Update runs UpdateTargetRunning
        /// instead of the per-step checks in UpdateRunning.
        /// </summary>
        private bool mTargetUpdateMode = false;

        private fVector3 mTargetPos = fVector3.zero;

        /// <summary>
        /// Travel limit in target mode: the larger of the data and skill maximum distances,
        /// shortened to the chosen target's distance when one is found.
        /// </summary>
        private fInt mTargetMaxDis = (fInt)0;

        /// <summary>
        /// Single collider to damage for hit effect 1; CalculateResult damages its unit and then
        /// clears it.
        /// </summary>
        private ScCollider mHitTarget = null;

        /// <summary>
        /// Colliders gathered for hit effect 2. CalculateResult damages them and clears the list,
        /// so an entry is hit only once.
        /// </summary>
        private System.Collections.Generic.List<ScCollider> mHits = new System.Collections.Generic.List<ScCollider>();

        private ScQuadRect mSearchRect = default(ScQuadRect);

        /// <summary>
        /// Filter parameters reused by every search; each search calls Reset before adding its
        /// conditions.
        /// </summary>
        private ScUnitFilter.ScUnitFiltParam mSFiltParam = new ScUnitFilter.ScUnitFiltParam();
        private ScUnitFilter.ScUnitFiltParam mFiltParam = new ScUnitFilter.ScUnitFiltParam();

        /// <summary>
        /// Scratch slot for the candidate collider inside search loops; set back to null after
        /// HitCheck and HitChecks.
        /// </summary>
        private ScCollider collidable = null;

        private Vector3 tmp = Vector3.zero;

        private List<object> tmpUnits = null;

        public ScSkillWeapon(ScAIer _aier, ScAIBase data) : base(_aier, data)
        {
        }

        public ScSkillWeapon()
        {
        }

        #region

        /// <summary>
        /// Sizes the collision rectangle to twice the collide radius around the current position
        /// (radius 0.5 gives a 1 by 1 square) and restarts the state machine. Only the movement
        /// fields are reset here; the hit lists are cleared in OnDisable and OnEnterPool.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            mCollidRect = new ScQuadRect(SkillIns.CurPos.x, SkillIns.CurPos.z, (fInt)(Data._wCollideRadius*2f), (fInt)(Data._wCollideRadius*2f));
            mIsValid = true;
            mRunDis = (fInt)0;
            mState = WState.WS_Start;
        }

        /// <summary>
        /// Matched against the integer Data._wBulletType in UpdateStart. Elsewhere the file
        /// compares the raw values 1 and 3 directly.
        /// </summary>
        public enum BulletType
        {
            BT_BULLET = 1,

            BT_CANNONBALL = 2,

            BT_SELFDESTRUCT = 3,
        }

        /// <summary>
        /// Adds aim scatter for bullets, unless the root disables weapon randomness or the hit
        /// effect is 2. Jitter is only applied when the target point is more than one unit away
        /// (squared length above 1). It moves TargetPos by up to ±1 in x and z; for example
        /// (10,0,0) with rolls 0.4 and -0.7 becomes (10.4,0,-0.7). Setting y to the projectile
        /// height keeps the new CurDir horizontal.
        /// </summary>
        private void RandomBullet()
        {
            if (SkillIns.Mgr.GetRoot().IgnoreWeaponRandom) return;
            if (Data._wHitEffect == 2) return;
            if (SkillIns.Target != null)
            {
                if ((SkillIns.TargetPos - SkillIns.CurPos).sqrMagnitude > 1)
                {
                    fInt tmp_x = (fInt)SkillIns.Mgr.GetRoot().Random.Range(-1.0f, 1.0f);
                    fInt tmp_z = (fInt)SkillIns.Mgr.GetRoot().Random.Range(-1.0f, 1.0f);
                    SkillIns.TargetPos += new fVector3(tmp_x, 0, tmp_z);
                }
                SkillIns.TargetPos.y = SkillIns.CurPos.y;
                SkillIns.SetCurDir(SkillIns.TargetPos - SkillIns.CurPos, true);
            }
        }

        /// <summary>
        /// Cannonballs keep the exact target point; only the height is flattened and the direction
        /// re-aimed.
        /// </summary>
        private void RandomCannonball()
        {
            if (SkillIns.Mgr.GetRoot().IgnoreWeaponRandom) return;
            if (SkillIns.Target != null)
            {
                SkillIns.TargetPos.y = SkillIns.CurPos.y;
                SkillIns.SetCurDir(SkillIns.TargetPos - SkillIns.CurPos, true);
            }
        }

        /// <summary>
        /// Runs once, on the first update after enabling. Self-destruct jumps straight to End
        /// without recording positions. A soldier originator is turned to face the shot. Target
        /// mode is chosen only for bullet type 1 while IgnoreWeaponDis is off.
        /// </summary>
        private void UpdateStart()
        {
            if (!(mState == ScSkillWeapon.WState.WS_Start)) return;
            switch ((Data._wBulletType))
            {
                case (int) ScSkillWeapon.BulletType.BT_BULLET:
                {
                    RandomBullet();
                    break;
                }
                case (int) ScSkillWeapon.BulletType.BT_CANNONBALL:
                {
                    RandomCannonball();
                    break;
                }
                case (int) ScSkillWeapon.BulletType.BT_SELFDESTRUCT:
                {
                    SelfDestruct();
                    return;
                }
            }
            if (SkillIns.Originator != null && SkillIns.Originator.UnitType == ScUnitType.SUT_SOLDIER)
            {
                SkillIns.Originator.SetTargetDir(SkillIns.CurDir, false);
            }
            mStartPos = SkillIns.CurPos;
            mOldPos = SkillIns.CurPos;
            if (Data._wBulletType == 1 && !SkillIns.Mgr.GetRoot().IgnoreWeaponDis)
            {
                GetWeaponTarget();
                mTargetUpdateMode = true;
            }
            else
            {
                mTargetUpdateMode = false;
            }
            mState = ScSkillWeapon.WState.WS_Running;
        }

        /// <summary>
        /// Decides the outcome before the projectile moves. With a target and hit effect 1 it may
        /// roll a splash deviation; otherwise it searches the whole flight corridor. When a
        /// collider is chosen, the range is cut to its distance: a target 6 units away with a
        /// maximum of 10 makes the bullet stop at 6.
        /// </summary>
        private void GetWeaponTarget()
        {
            mTargetMaxDis = fInt.Max((fInt) Data._wMaxDistance, SkillIns.ExtraMaxWeaponDis);

            fVector3 arrow;
            fVector3 left;
            fVector3 left2;
            fVector3 right;
            fVector3 leftStopPoint;
            fVector3 rightStopPoint;
            fVector3 center;
            if (SkillIns.Target != null && Data._wHitEffect == 1)
            {
                // A dead target ends the setup with no chosen collider and the full maximum range.
                if (SkillIns.Target.UnitAttribute.IsDead) return;
                // GetSplashTarget returns false when no splash roll applies, and the target's base
                // collider is used instead. When it returns true, its output can be null for a
                // miss, which keeps the full range.
                if (!GetSplashTarget(out mHitTarget, mTargetMaxDis))
                {
                    mHitTarget = SkillIns.Target.UnitAttribute.GetBaseCollider();
                }
                else
                {
                    if (mHitTarget != null)
                    {
                        fVector3 tmp = mHitTarget.HoldObj.CurPos - SkillIns.CurPos;
                        tmp.y = 0;
                        SkillIns.SetCurDir(tmp, true);
                    }
                }
                if (mHitTarget != null)
                {
                    mTargetMaxDis = (mHitTarget.HoldObj.CurPos - SkillIns.CurPos).magnitude;
                }
            }
            else
            {
                // Without a target, or for a hit effect other than 1, the corridor searched has
                // half-width _wCollideRadius and runs from CurPos to arrow, the end point at full
                // range. left2 and right are its start corners; leftStopPoint and rightStopPoint
                // are its end corners.
                arrow = SkillIns.CurPos + SkillIns.CurDir.normalized * mTargetMaxDis;
                left = fVector3.Cross(SkillIns.CurDir, fVector3.up);
                left2 = left * (fInt) Data._wCollideRadius + SkillIns.CurPos;
                right = -1 * left * (fInt)Data._wCollideRadius + SkillIns.CurPos;
                leftStopPoint = left * (fInt)Data._wCollideRadius + arrow;
                rightStopPoint = -1 * left * (fInt)Data._wCollideRadius + arrow;
                center = (SkillIns.CurPos + arrow) * (fInt)0.5f;
                // The query square is centered on the corridor midpoint with side mTargetMaxDis,
                // covering the corridor's length along its axis.
                mCollidRect.SetPos(center.x, center.z);
                mCollidRect.SetScale(mTargetMaxDis, mTargetMaxDis);
                mFiltParam.Reset();

                List<ScCollider> list = UnitFilter.SearchColliders(
                    ref mCollidRect,
                    mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, true).AddFP_Source(SkillIns.Originator).AddFP_Hight((fInt) Data._wBulletHight));

                if (list == null)
                {
                    return;
                }
                // A collider counts when it crosses either diagonal of the corridor: left start to
                // right end, or right start to left end.
                for (int i = 0, max = list.Count; i < max; i++)
                {
                    collidable = list[i];
                    if (collidable.Bound.Intersects(left2, rightStopPoint) || collidable.Bound.IntersectsEx(right, leftStopPoint))
                    {
                        if (collidable.HoldObj != null)
                        {
                            #region 只选择攻击单位
                            // Hit effect 1 keeps the first match in search order and stops; any
                            // other effect gathers every match into mHits.
                            if (Data._wHitEffect == 1)
                            {
                                mHitTarget = collidable;
                                break;
                            }
                            else
                            {
                                mHits.Add(collidable);
                            }
                            #endregion
                        }
                    }
                }
                if (mHitTarget != null && mHitTarget.HoldObj != null)
                {
                    mTargetMaxDis = (mHitTarget.HoldObj.CurPos - SkillIns.CurPos).magnitude;
                }
            }
        }

        /// <summary>
        /// Moves without searching, because the hit was already decided in GetWeaponTarget. Bullet
        /// type 1 clamps the last step so it lands exactly on mTargetMaxDis. For example, with a
        /// limit of 10, mRunDis 9.5 and a step of 1, the step becomes 0.5. On the next update the
        /// step is 0 and End is entered.
        /// </summary>
        private void UpdateTargetRunning(fInt _dt)
        {
            if (!(mState == ScSkillWeapon.WState.WS_Running)) return;
            mOldPos = SkillIns.CurPos;
            // Step length is _wSpeed times 0.02 times dt; _wSpeed 50 with dt 1 gives 1 unit per
            // update.
            fInt speed = (fInt) (Data._wSpeed*0.02f)*_dt;
            SkillIns.EffectID = -1;
            if (Data._wBulletType == 1)
            {
                if (speed + mRunDis >= mTargetMaxDis)
                {
                    speed = mTargetMaxDis - mRunDis;
                }
                SkillIns.CurPos += SkillIns.CurDir*speed;
                if (mRunDis >= mTargetMaxDis)
                {
                    mState = ScSkillWeapon.WState.WS_End;
                    return;
                }
            }
            else
            {
                // Other bullet types fly toward TargetPos. They end once within the collide radius
                // on the ground plane, or once past the point, where the dot product with CurDir
                // turns negative. With radius 0.5 and a remaining offset of (0.3,0,0.2), 0.13 <
                // 0.25 ends the flight.
                SkillIns.CurPos += SkillIns.CurDir*speed;
                tmp = (SkillIns.TargetPos - SkillIns.CurPos);
                tmp.y = 0;
                float sqrDis = tmp.sqrMagnitude;
                if (sqrDis < Data._wCollideRadius*Data._wCollideRadius || Vector3.Dot(tmp, SkillIns.CurDir) < 0)
                {
                    mState = ScSkillWeapon.WState.WS_End;
                    return;
                }
            }
            mRunDis += speed;
        }

        /// <summary>
        /// Skips Running entirely; the originator is killed later in CalculateResult through bullet
        /// type 3.
        /// </summary>
        private void SelfDestruct()
        {
            mState = ScSkillWeapon.WState.WS_End;
        }

        /// <summary>
        /// Per-step flight with hit detection. With IgnoreWeaponDis on, the limit is the
        /// launch-to-target distance and hits are only checked on arrival. Otherwise hits are
        /// checked along every step against the maximum weapon distance.
        /// </summary>
        private void UpdateRunning(fInt _dt)
        {
            if (!(mState == ScSkillWeapon.WState.WS_Running)) return;
            mOldPos = SkillIns.CurPos;
            fInt speed = (fInt) (Data._wSpeed*0.02f)*_dt;
            fInt maxDis = fInt.Max((fInt) Data._wMaxDistance, SkillIns.ExtraMaxWeaponDis);
            if (SkillIns.Mgr.GetRoot().IgnoreWeaponDis)
            {
                maxDis = (SkillIns.TargetPos - mStartPos).magnitude;
                if (Data._wBulletType == 1)
                {
                    if (speed + mRunDis >= maxDis)
                    {
                        speed = maxDis - mRunDis;
                    }
                    SkillIns.CurPos += SkillIns.CurDir*speed;
                    if (mRunDis >= maxDis)
                    {
                        // On arrival, takes the first collider near the final step, with a fixed
                        // search size of 1, and marks the skill as hitting before ending.
                        HitCheck_IgWD(CheckHitType.CHT_RUNNING, 1, out mHitTarget);
                        SkillIns.Hitting = true;
                        mState = ScSkillWeapon.WState.WS_End;
                        return;
                    }
                }
                else
                {
                    SkillIns.CurPos += SkillIns.CurDir*speed;
                    tmp = (SkillIns.TargetPos - SkillIns.CurPos);
                    tmp.y = 0;
                    float sqrDis = tmp.sqrMagnitude;
                    if (sqrDis < Data._wCollideRadius*Data._wCollideRadius || Vector3.Dot(tmp, SkillIns.CurDir) < 0)
                    {
                        mState = ScSkillWeapon.WState.WS_End;
                        return;
                    }
                }
                mRunDis += speed;
            }
            else
            {
                SkillIns.EffectID = -1;

                if (Data._wBulletType == 1)
                {
                    if (speed + mRunDis >= maxDis)
                    {
                        speed = maxDis - mRunDis;
                    }
                    SkillIns.CurPos += SkillIns.CurDir*speed;
                    if (mRunDis >= maxDis)
                    {
                        // On the update that reaches the limit, a final check picks up anything
                        // swept by the last step before ending.
                        if (Data._wHitEffect == 1)HitCheck(CheckHitType.CHT_RUNNING, speed, out mHitTarget);
                        if (Data._wHitEffect == 2)HitChecks(CheckHitType.CHT_RUNNING, speed);
                        mState = ScSkillWeapon.WState.WS_End;
                        return;
                    }
                }
                else
                {
                    SkillIns.CurPos += SkillIns.CurDir*speed;
                    tmp = (SkillIns.TargetPos - SkillIns.CurPos);
                    tmp.y = 0;
                    float sqrDis = tmp.sqrMagnitude;
                    if (sqrDis < Data._wCollideRadius*Data._wCollideRadius || Vector3.Dot(tmp, SkillIns.CurDir) < 0)
                    {
                        mState = ScSkillWeapon.WState.WS_End;
                        return;
                    }
                }

                // Hit effect 2 damages everything swept this step and keeps flying:
                // CalculateResult runs while the state is still Running, which skips its End-only
                // buff and projectile explosion. Hit effect 1 keeps flying while nothing is hit
                // and ends on the first hit.
                if (Data._wHitEffect == 2)
                {
                    HitChecks(CheckHitType.CHT_RUNNING, speed);
                }
                else if (Data._wHitEffect == 1)
                {
                    if (!HitCheck(CheckHitType.CHT_RUNNING, speed, out mHitTarget))
                    {
                        mRunDis += speed;
                        return;
                    }
                }

                if (Data._wHitEffect == 1)
                {
                    SkillIns.Hitting = true;
                    mState = ScSkillWeapon.WState.WS_End;
                }
                else if (Data._wHitEffect == 2)
                    CalculateResult();
                mRunDis += speed;
            }
        }

        /// <summary>
        /// Rolls whether a shot at the target lands on it, misses or deviates. It only applies when
        /// _wHitRange is 200 and a target exists; otherwise it returns false. The chance is
        /// min(100, _wHitRate) plus a closeness bonus of (1 - dis/maxDis)*100, which never goes
        /// below 0. For example, rate 60 at 4 of 10 units gives 120, a certain hit. Rate 30 at 8 of
        /// 10 gives 50: a roll above 50 returns true with no target, otherwise an enemy unit is
        /// picked at random around the target.
        /// </summary>
        private bool GetSplashTarget(out ScCollider output, fInt maxDis)
        {
            output = null;
            if (Data._wHitRange != 200)
            {
                return false;
            }
            if (SkillIns.Target == null) return false;
            fInt dis = (SkillIns.Target.CurPos - SkillIns.CurPos).magnitude;
            fInt finalrates = fInt.Min(100, Data._wHitRate);
            if (maxDis <= 0)
            {
                finalrates = 100;
            }
            else
            {
                fInt extrarates = dis/maxDis;
                extrarates = (1 - extrarates)*100;
                finalrates += fInt.Max(0, extrarates);
            }
            if (finalrates >= 100)
            {
                output = SkillIns.Target.UnitAttribute.GetBaseCollider();
                return true;
            }
            else if (finalrates <
                     (fInt)
                         SkillIns.Mgr.GetRoot().Random.Range(0, 100))
            {
                return true;
            }
            else
            {
                mSearchRect.SetPos(SkillIns.Target.CurPos.x, SkillIns.Target.CurPos.z);
                // Deviation area is a square of side twice _wDeviationRange centered on the
                // target.
                mSearchRect.SetScale(Data._wDeviationRange*2, Data._wDeviationRange*2);
                mSFiltParam.Reset();


                #region 限制了敌人
                mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, true);
                
                var units = UnitFilter.SearchUnits(ref mSearchRect,mFiltParam,-1);

                // An empty search result counts as a miss: it returns true with no output.
                if (units == null) return true;

                var index = SkillIns.Mgr.GetRoot().Random.Range(0,units.Count-1);

                output = units[(int)index];
                #endregion

                return true;
            }
        }

        /// <summary>
        /// Applies a flight's effects. It is called from UpdateEnd once, and from UpdateRunning on
        /// each step for hit effect 2. Parts guarded by the End state therefore run only on the
        /// final call, while direct damage to mHitTarget and mHits runs whenever they hold entries.
        /// </summary>
        private void CalculateResult()
        {
            if (mHitTarget != null && Data._wBuffId != 0 && mState == ScSkillWeapon.WState.WS_End)
            {
                // Buff damage uses the skill's inherited damage when nonzero, else the data's
                // damage; the explosion calls below use the same rule.
                SkillIns.Originator.Mgr.GetRoot().SkillMgr.CreateBuff(Data._wBuffId, mHitTarget.HoldObj, Data._wAntiDefense, SkillIns.AttackWeaponCoef, Data._wDamageType, SkillIns._InheritDamage == 0 ? Data._wDamage : SkillIns._InheritDamage);
            }

            // Direct damage only applies without an explosion id. With one, the damage values go
            // to CreateExplode instead.
            if (mHitTarget != null && Data._wExplodeId == 0)
            {
                ScHitInfo info = CalculateHurt(mHitTarget);
                ScUnit sulife = mHitTarget.HoldObj;
                if (sulife != null)
                {
                    sulife.OnHit(SkillIns.Originator, info);
                }
                // Cleared so a later call cannot damage the same target again.
                mHitTarget = null;
            }

            if (mHits != null && Data._wExplodeId == 0)
            {
                ScUnit sUnit = null;
                for (int i = 0, max = mHits.Count; i < max; i++)
                {
                    ScHitInfo info = CalculateHurt(mHits[i]);
                    sUnit = mHits[i].HoldObj;
                    if (sUnit != null)
                    {
                        sUnit.OnHit(SkillIns.Originator, info);
                        
                        #region 爆炸
                        if (Data._wExplodeId != 0)
                        {
                            tmp = sUnit.CurPos;
                            tmp.y = 0;
                            float unitAttributeWeaponCoef = 1;
                            if (SkillIns.Originator.UnitType == ScUnitType.SUT_SOLDIER ||
                                SkillIns.Originator.UnitType == ScUnitType.SUT_CARRIER)
                            {
                                unitAttributeWeaponCoef = SkillIns.Originator.SoldierAttribute.UnitAttributeWeaponCoef;
                            }
                            else if (SkillIns.Originator.UnitType == ScUnitType.SUT_BUILD)
                            {
                                unitAttributeWeaponCoef = SkillIns.Originator.BuildAttribulte.UnitAttributeWeaponCoef;
                            }
                            ((ScSkillMgr)SkillIns.Mgr).CreateExplode(Data._wExplodeId, tmp, SkillIns.Originator, Data._wAntiDefense, unitAttributeWeaponCoef, Data._wDamageType, SkillIns._InheritDamage == 0 ? Data._wDamage : SkillIns._InheritDamage, -1);
                        }
                        #endregion
                    }
                }
                // Emptied after applying damage so each gathered collider is hit once.
                mHits.Clear();
            }
         
            // Explodes at the projectile's ground position. The weapon coefficient comes from a
            // soldier or carrier originator's soldier attributes, from a building's attributes, or
            // stays 1 for any other unit type.
            if (Data._wExplodeId != 0 && mState == ScSkillWeapon.WState.WS_End)
            {
                tmp = SkillIns.CurPos;
                tmp.y = 0;
                float unitAttributeWeaponCoef = 1;
                if (SkillIns.Originator.UnitType == ScUnitType.SUT_SOLDIER ||
                    SkillIns.Originator.UnitType == ScUnitType.SUT_CARRIER)
                {
                    unitAttributeWeaponCoef = SkillIns.Originator.SoldierAttribute.UnitAttributeWeaponCoef;
                }
                else if (SkillIns.Originator.UnitType == ScUnitType.SUT_BUILD)
                {
                    unitAttributeWeaponCoef = SkillIns.Originator.BuildAttribulte.UnitAttributeWeaponCoef;
                }
                ((ScSkillMgr)SkillIns.Mgr).CreateExplode(Data._wExplodeId, tmp, SkillIns.Originator, Data._wAntiDefense, unitAttributeWeaponCoef, Data._wDamageType, SkillIns._InheritDamage == 0 ? Data._wDamage : SkillIns._InheritDamage, -1);
            }

            // Self-destruct kills the originator: HP is set to 0, then OnHit is called with no
            // attacker. Bullet type 3 never enters Running, so this runs only from UpdateEnd.
            if (Data._wBulletType == 3)
            {
                if (SkillIns.Originator != null)
                {
                    SkillIns.Originator.UnitAttribute.SetHp(0);
                    ScHitInfo info = Bravetec.Util.ObjectPool<ScHitInfo>.Claim();
                    info.HitPoint = SkillIns.CurPos;
                    info.HitDir = SkillIns.CurDir;
                    info.HitType = ScHitType.SHT_DIFFRAC;
                    SkillIns.Originator.OnHit(null, info);
                }
            }
        }

        /// <summary>
        /// Applies results once, then marks the weapon invalid so Update disables it in the same
        /// call; NIL prevents a second pass.
        /// </summary>
        private void UpdateEnd(fInt _dt)
        {
            if (!(mState == ScSkillWeapon.WState.WS_End)) return;
            CalculateResult();
            mIsValid = false;
            mState = ScSkillWeapon.WState.WS_NIL;
        }

        /// <summary>
        /// Builds pooled hit info for a target, applies the damage directly to the unit's
        /// attributes and returns the info for the caller's OnHit. The hit point is the collider
        /// center raised to the projectile height.
        /// </summary>
        private ScHitInfo CalculateHurt(ScCollider target)
        {
            ScHitInfo info = Bravetec.Util.ObjectPool<ScHitInfo>.Claim();
            fVector3 bodyPos = target.Bound.CenterPoint;
            bodyPos.y = SkillIns.CurPos.y;
            info.HitPoint = bodyPos;
            info.HitDir = SkillIns.CurDir;
            info.HitType = (ScHitType) Data._wShowType;

            ScUnit sulife = target.HoldObj;
            if (sulife == null)
            {
                return info;
            }

            // Multiplier that zeroes the damage against a soldier moving at MoveSpeed 3.5 or more.
            fInt reverse = 1;

            if (sulife.UnitType == ScUnitType.SUT_SOLDIER)
            {
                ScUnitMove mover = sulife.SoldierAttribute.Mover;
                if (mover != null && mover.isMoving && mover.MoveSpeed >= 3.5f)
                {
                    reverse = 0;
                }
            }

            fInt hurt = SkillResult.CalculateSkillWeaponHurt(sulife, SkillIns, (ScSkillMgr)SkillIns.Mgr)*reverse;
         
            #region 暴击效果
            // A roll at or below the originator's critical probability doubles the damage, for
            // example 40 to 80.
            if (SkillIns.Originator != null && SkillIns.Originator.UnitAttribute.CriticalProbability !=0)
            {
                if (SkillIns.Mgr.GetRoot().Random.Range(0.0f, 1.0f) <= SkillIns.Originator.UnitAttribute.CriticalProbability)
                {
                    info.ExtraType = ScHitExtraType.SHT_Critical;
                    hurt *= 2;
                }
            }
            #endregion
            
            #region 闪避效果
            // Dodge is rolled after the critical, so it zeroes even a critical hit and overwrites
            // ExtraType. Both rolls draw from the root's Random, which the aim and splash rolls
            // also use, so adding or reordering rolls shifts every later draw.
            if (sulife.UnitAttribute.DodgeProbability != 0)
            {
                if (SkillIns.Mgr.GetRoot().Random.Range(0.0f, 1.0f) <= sulife.UnitAttribute.DodgeProbability)
                {
                    info.HitType = ScHitType.SHT_NIL;
                    info.ExtraType = ScHitExtraType.SHT_DODGE;
                    hurt = 0;
                }
            }
            #endregion
            // Damage is applied here; the caller's OnHit only receives the info.
            sulife.UnitAttribute.Hurt(hurt);

            info.Hurt = (float)hurt;

            return info;
        }

        private enum CheckHitType
        {
            CHT_RUNNING = 1,

            CHT_END = 2,
        }

        /// <summary>
        /// Sweeps the step from mOldPos to CurPos as two side edges, offset by _wCollideRadius on
        /// each side perpendicular to CurDir. The first candidate crossing either edge is the hit.
        /// With a unit CurDir, the query square has side dis and is centered on the step midpoint;
        /// a 1-unit step from the origin along +z gives a 1 by 1 square centered at (0,0.5).
        /// </summary>
        private bool HitCheck(CheckHitType type, fInt dis, out ScCollider hit)
        {
            hit = null;
            fVector3 left = fVector3.Cross(SkillIns.CurDir, fVector3.up);
            fVector3 oldLeft2 = left*Data._wCollideRadius + mOldPos;
            fVector3 oldRight = -1*left*Data._wCollideRadius + mOldPos;
            fVector3 left2 = left*Data._wCollideRadius + SkillIns.CurPos;
            fVector3 right = -1*left*Data._wCollideRadius + SkillIns.CurPos;
            fInt half = dis*(fInt) 0.5f;
            Vector3 center = mOldPos + (SkillIns.CurDir*half);
            mCollidRect.SetPos(center.x, center.z);

            mCollidRect.SetScale(dis, dis);
            mFiltParam.Reset();

            List<ScCollider> list = UnitFilter.SearchColliders(
                ref mCollidRect,
                mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, true).AddFP_Source(SkillIns.Originator).AddFP_Hight((fInt) Data._wBulletHight));

            if (list == null) return false;
            for (int i = 0, max = list.Count; i < max; i++)
            {
                collidable = list[i];
                if (collidable.Bound.Intersects(oldLeft2, left2) || collidable.Bound.Intersects(oldRight, right))
                {
                    hit = collidable;
                    break;
                }
            }
            collidable = null;
            return hit != null;
        }

        /// <summary>
        /// Same query as HitCheck but without the edge test: whatever the search returns first is
        /// the hit. Called with dis 1, so it searches a 1 by 1 square centered half a unit ahead of
        /// mOldPos.
        /// </summary>
        private bool HitCheck_IgWD(CheckHitType type, fInt dis, out ScCollider hit)
        {
            hit = null;
            fVector3 left = fVector3.Cross(SkillIns.CurDir, fVector3.up);
            fVector3 oldLeft2 = left*Data._wCollideRadius + mOldPos;
            fVector3 oldRight = -1*left*Data._wCollideRadius + mOldPos;
            fVector3 left2 = left*Data._wCollideRadius + SkillIns.CurPos;
            fVector3 right = -1*left*Data._wCollideRadius + SkillIns.CurPos;
            fInt half = dis*(fInt) 0.5f;
            Vector3 center = mOldPos + (SkillIns.CurDir*half);
            mCollidRect.SetPos(center.x, center.z);

            mCollidRect.SetScale(dis, dis);
            mFiltParam.Reset();

            List<ScCollider> list = UnitFilter.SearchColliders(
                ref mCollidRect,
                mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, true).AddFP_Source(SkillIns.Originator).AddFP_Hight((fInt) Data._wBulletHight));

            if (list == null) return false;

            hit = list[0];
            return hit != null;
        }

        /// <summary>
        /// Like HitCheck but gathers every crossing collider into mHits. Colliders are deduplicated
        /// by their holder, so a unit with several colliders is hit once per step. Returns whether
        /// anything was gathered.
        /// </summary>
        private bool HitChecks(CheckHitType type, fInt dis)
        {
            mHits.Clear();
            fVector3 left = fVector3.Cross(SkillIns.CurDir, fVector3.up);
            fVector3 oldLeft2 = left*Data._wCollideRadius + mOldPos;
            fVector3 oldRight = -1*left*Data._wCollideRadius + mOldPos;
            fVector3 left2 = left*Data._wCollideRadius + SkillIns.CurPos;
            fVector3 right = -1*left*Data._wCollideRadius + SkillIns.CurPos;
            fInt half = dis*(fInt)0.5f;
            Vector3 center = mOldPos + (SkillIns.CurDir*half);
            mCollidRect.SetPos(center.x, center.z);

            mCollidRect.SetScale(dis, dis);
            mFiltParam.Reset();

            List<ScCollider> list = UnitFilter.SearchColliders(
                ref mCollidRect,
                mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, true).AddFP_Source(SkillIns.Originator).AddFP_Hight((fInt) Data._wBulletHight));

            if (list == null) return false;

            tmpUnits = new List<object>();
            for (int i = 0, max = list.Count; i < max; i++)
            {
                collidable = list[i];
                if (collidable.Bound.Intersects(oldLeft2, left2) || collidable.Bound.Intersects(oldRight, right))
                {
                    if (!tmpUnits.Contains(collidable.HoldObj))
                    {
                        tmpUnits.Add(collidable.HoldObj);
                        mHits.Add(collidable);
                    }
                }
            }
            tmpUnits.Clear();
            tmpUnits = null;
            collidable = null;
            return mHits.Count != 0;
        }

        #region ILifecycle

        /// <summary>
        /// Marks the skill invalid and drops collected references so a disabled weapon holds no hit
        /// targets.
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
            SkillIns.IsValid = false;
            tmpUnits = null;
            collidable = null;
            mHits.Clear();
            mHitTarget = null;
        }

        /// <summary>
        /// Converts dt to fixed point for the running methods. In End, results are applied and the
        /// weapon disabled within the same update; NIL does nothing.
        /// </summary>
        public override void Update(float _dt)
        {
            switch (mState)
            {
                case ScSkillWeapon.WState.WS_Start:
                {
                    UpdateStart();
                    break;
                }
                case ScSkillWeapon.WState.WS_Running:
                {
                    if (mTargetUpdateMode)UpdateTargetRunning((fInt) _dt);
                    else UpdateRunning((fInt) _dt);
                    break;
                }
                case ScSkillWeapon.WState.WS_End:
                {
                    UpdateEnd((fInt) _dt);
                    if (!mIsValid)
                    {
                        Disable();
                    }
                    break;
                }
            }
        }

        #endregion

        #endregion

        #region IEntityObject

        /// <summary>
        /// Returns every field to its initial value, including the cached Data, SkillIns and
        /// UnitFilter, so the next use resolves them for its new skill.
        /// </summary>
        public override void OnEnterPool()
        {
            base.OnEnterPool();
            mData = null;
            mSkill = null;
            mOldPos = fVector3.zero;
            mStartPos = fVector3.zero;
            mRunDis = (fInt)0;
            mState = ScSkillWeapon.WState.WS_NIL;
            mIsValid = true;
            mFilter = null;
            mTargetUpdateMode = false;
            mTargetPos = fVector3.zero;
            mTargetMaxDis = (fInt)0;
            mHitTarget = null;
            mHits.Clear();
            mSFiltParam.Reset();
            mFiltParam.Reset();
            collidable = null;
            tmp = Vector3.zero;
            tmpUnits = null;
        }

        /// <summary>
        /// Hands this instance back to its pool, where OnEnterPool resets it.
        /// </summary>
        public override void OnRelease()
        {
            ObjectPool<ScSkillWeapon>.Release(this);
        }
        #endregion

        /// <summary>
        /// NIL follows End and pooling; OnEnable sets Start.
        /// </summary>
        private enum WState
        {
            WS_NIL = 0,

            WS_Start = 1,

            WS_Running = 2,

            WS_End = 3,
        }

        private GameObject lines;
    }
}
