/*
 * Runs one area-damage explosion as an AI attached to its own skill entity. Update waits out an
 * optional start delay. Each time a hit is due, it searches a square around the skill position,
 * applies the effect for the configured special type, then damages every unit found. This repeats
 * until the total time is reached and the skill is marked invalid. OnEnable resets per-run timers
 * and triggers start effects such as spawning a bait unit or a ring of units; OnDisable triggers
 * end effects such as killing the bait or scattering follow-up explosions on a grid.
 */
using System;
using System.Collections.Generic;

using Fixedpoint;
using Bravetec.QuadSpace;
using Bravetec.Unit;
using Bravetec.Util;
using ProtoMsg;

using UnityEngine;

namespace Bravetec.Skill
{
	/// <summary>
	/// Holds per-run timers plus lazily cached references to the owning skill, its config data and
	/// the unit filter; the caches are cleared when the instance goes back to the pool.
	/// </summary>
	public class ScSkillExplode: ScAI
	{
		#region Data
		private ScSkillExplodeData mData = null;
		public ScSkillExplodeData Data
		{
			get
			{
				if (mData == null)
				{
					// The cast assumes the owning skill was created from an ScSkillExplodeData;
					// any other data type throws here.
					mData = (ScSkillExplodeData)SkillIns.Data;
				}
				return mData;
			}
		}
		#endregion Data
		#region Skill
		private ScSkill mSkill = null;
		public ScSkill SkillIns
		{
			get
			{
				if (mSkill == null)
				{
					// The AIer's entity is the skill itself, so this cast links the AI back to the
					// skill it drives.
					mSkill = (ScSkill)mAIer.Entity;
				}
				return mSkill;
			}
		}
		#endregion Skill
        #region static value
        /// <summary>
        /// Eight directions in the x-z plane, clockwise from +z, used in groups of eight to place
        /// spawned units around the explosion.
        /// </summary>
        private static Fixedpoint.fVector3[] mMatrixDirs = new Fixedpoint.fVector3[]
        {
            new Fixedpoint.fVector3(0f, 0f, 1f),new Fixedpoint.fVector3(0.5f, 0f, 0.5f),new Fixedpoint.fVector3(1f,0f,0f),
            new Fixedpoint.fVector3(0.5f, 0f, -0.5f),new Fixedpoint.fVector3(0f, 0f, -1f),new Fixedpoint.fVector3(-0.5f, 0f, -0.5f),
            new Fixedpoint.fVector3(-1f, 0f, 0f), new Fixedpoint.fVector3(-0.5f,0f,0.5f)

        };

        private static Fixedpoint.fVector3[] mMaxCPRectangleDir = null;
        /// <summary>
        /// Lazily builds a grid of offsets shared by all instances for SET_CreateExplode: x and z
        /// are grid offsets around the centre and y holds the slot index, later used as a delay
        /// multiplier. With 25 slots, size is 5, halfSize 3 and remainder 1, so offsets 1..5 map to
        /// 2..-2. Slot 0 is (2,0,2), slot 4 is (-2,4,2), slot 5 wraps to the next row as (2,5,1)
        /// and slot 24 is (-2,24,-2).
        /// </summary>
        private static Fixedpoint.fVector3[] MaxCPRectangleDir
        {
            get
            {
                if (mMaxCPRectangleDir != null) return mMaxCPRectangleDir;
                mMaxCPRectangleDir = new Fixedpoint.fVector3[MaxCreateExplode];
                int size = Mathf.CeilToInt(Mathf.Sqrt(MaxCreateExplode));
                int halfSize = Mathf.CeilToInt(size * 0.5f);
                int remainder = size % 2;

                int offsetX = remainder;
                int offsetY = remainder;

                for (int i = 0; i < MaxCreateExplode; i++)
                {
                    if (offsetX > size)
                    {
                        offsetX = remainder;
                        offsetY++;
                    }
                    if (offsetY > size) offsetY = remainder;
                    mMaxCPRectangleDir[i] = new Fixedpoint.fVector3((float)(halfSize - offsetX), (float)i, (float)(halfSize - offsetY));
                    // With an even size, reaching halfSize makes offsetX jump by two, so one
                    // offset value is skipped in each row; with size 5 only the odd branch runs.
                    if (remainder != 0)
                        offsetX++;
                    else
                    {
                        if (offsetX == halfSize)
                            offsetX += 2;
                        else
                            offsetX++;
                    }
                }

                return mMaxCPRectangleDir;
            }
        }
        /// <summary>
        /// Static initialisers run before the class is first used, so the grid property always sees
        /// 25 here.
        /// </summary>
        private static readonly int MaxCreateExplode = 25;
        #endregion
        /// <summary>
        /// True means the next CheckHurt performs a search; each check clears it and the interval
        /// timer sets it again.
        /// </summary>
        private bool mNeedCheckHurt = true;
		private Fixedpoint.fInt mTime = 0;
		private Fixedpoint.fInt mIntervalTime = 0;
		/// <summary>
		/// Stays false until the start delay has elapsed; until then Update neither damages nor
		/// advances mTime.
		/// </summary>
		private bool mActive = false;

		private Fixedpoint.fInt mDelayTime = 0;

		/// <summary>
		/// Bait unit spawned by SET_CreateBait; hit units are pointed at it, and it is killed when
		/// the explosion is disabled.
		/// </summary>
		private ScUnit mUnitTarget = null;

        #region UnitFilter
        private ScUnitFilter mFilter = null;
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
        #endregion UnitFilter

        /// <summary>
        /// The search rect and filter params are reused across checks instead of being allocated
        /// each time; both are overwritten before every search.
        /// </summary>
        private ScQuadRect mSearchRect = new ScQuadRect();
        private ScUnitFilter.ScUnitFiltParam mFiltParam = new ScUnitFilter.ScUnitFiltParam();

		public ScSkillExplode(ScAIer _aier, ScAIBase data) : base(_aier, data)
		{
		}
		
		protected sealed override void OnEnable()
		{
			mNeedCheckHurt = true;
			mTime = 0;
			mIntervalTime = 0;
			mActive = false;

			// The skill's size follows the damage radius. The configured damage type is used only
			// when the skill's own type is negative, meaning not yet set.
			SkillIns.Size = Data._wDamageRadius;
			SkillIns.DamageType = SkillIns.DamageType < 0 ? Data._wDamageType : SkillIns.DamageType;
			
			base.OnEnable();
			DisposeSpecialActive();
		}
		
		protected sealed override void OnDisable()
		{
			base.OnDisable();
			DisposeSpecialInactive();
		}
		
		#region Special
		private void DisposeSpecialActive()
		{
			// Special type 0 means no special effect.
			if (Data._wSpecialType == 0) return;
			switch ((ScSpeciallyExplodeType)Data._wSpecialType)
			{
				case ScSpeciallyExplodeType.SET_PointFire:
					break;
				case ScSpeciallyExplodeType.SET_CreateBait:
                    if (Data.SpecialParams != null && Data.SpecialParams.Count != 0)
					{
						// The bait takes its unit data id from the first param and the skill's
						// position, facing and team; a second param, if present, is a buff id
						// applied to the bait.
						mUnitTarget = SkillIns.AIer.Entity.Mgr.GetRoot().UnitMgr.CreateUnitParam()
                            .UnitData((int)Data.SpecialParams[0].value)
							.Pos(SkillIns.CurPos)
							.Dir(SkillIns.CurDir)
							.Teamid(SkillIns.TeamID)
							.GenerateUnit();
                        //判断是否有第二个参数来获取技能ID
                        if (Data.SpecialParams.Count == 2)
                        {
                            SkillIns.AIer.Entity.Mgr.GetRoot().SkillMgr.CreateBuff((int)Data.SpecialParams[1].value, mUnitTarget, SkillIns.WeaponAntiDefense, SkillIns.AttackWeaponCoef, SkillIns.DamageType, 0f, SkillIns._InheritBuffLevel);
                        }
					}
					break;
				case ScSpeciallyExplodeType.SET_CreateUnit:
					ScUnit unit = null;
                    int[] createCache= null;
					if (Data.SpecialParams != null && Data.SpecialParams.Count!=0)
					{
                        if (Data.SpecialParams[0].values == null)
                        {
                            break;
                        }
                        int length = Data.SpecialParams[0].values.Length;
						// Ring spacing shrinks as the unit count grows: for 10 ids, length/8 is 1,
						// so spacing is radius/3; units 0-7 stand one spacing out and units 8-9
						// two spacings out.
						Fixedpoint.fInt maxLength = Data._wDamageRadius / (length / 8 + 2);
						for (int i = 0; i < length; i++)
						{
                            // The direction pool is refilled every eight units, so each ring uses
                            // each of the eight directions at most once, in random order.
                            if (i % 8 == 0) createCache = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
							Fixedpoint.fVector3 dirX = GetRandomPos(i % 8, ref createCache, mMatrixDirs, 8);
							int soldierID = (int)Data.SpecialParams[0].values[i];
							// The configured id is replaced by the battle's GetArmyMaxID result
							// before the unit is spawned.
							soldierID = SkillIns.Mgr.GetRoot().Battle.GetArmyMaxID(soldierID);
							unit = SkillIns.AIer.Entity.Mgr.GetRoot().UnitMgr.CreateUnitParam()
								.UnitData(soldierID)
								.Pos(SkillIns.Mgr.GetRoot().
									GetWalkabledPos(SkillIns.CurPos + dirX * maxLength * (1 + (i / 8)), true))
								.Dir(SkillIns.CurDir)
								.Teamid(SkillIns.TeamID)
								.GenerateUnit();
							// Spawned units carry the skill's inherited damage and are activated
							// before the buff ids from the second param's values are applied to
							// them.
							unit._InheritDamage = SkillIns._InheritDamage;
							unit.Active();
                            if (Data.SpecialParams.Count >= 2 && Data.SpecialParams[1].values != null)
                            {
                                for (int j = 0, endj=Data.SpecialParams[1].values.Length; j < endj; j++)
                                {
                                    SkillIns.AIer.Entity.Mgr.GetRoot().SkillMgr.CreateBuff((int)Data.SpecialParams[1].values[j], unit, SkillIns.WeaponAntiDefense, SkillIns.AttackWeaponCoef, SkillIns.DamageType, SkillIns._InheritDamage, SkillIns._InheritBuffLevel);
                                }
                            }
						}
					}
					break;
			}
		}
        /// <summary>
        /// 获取随机坐标
        /// </summary>
        private Fixedpoint.fVector3 GetRandomPos(int time, ref int[] dirIndexs, Fixedpoint.fVector3[] dirs, int max)
        {
            // Draws without replacement from the first max-time entries of dirIndexs. A random
            // slot is taken, then overwritten by the entry at max-1-time, which the next call
            // (time+1) no longer reaches. time must count 0,1,2,... after each refill of
            // dirIndexs; an out-of-range time returns dirs[0].
            if (time < 0 || !(time < max)) return dirs[0];
            int rIndex = SkillIns.Mgr.GetRoot().Random.Range(1, max - time) - 1;
			int newIndex = dirIndexs[rIndex];
			Fixedpoint.fVector3 dir = dirs[newIndex];
			dirIndexs[rIndex] = dirIndexs[max - 1 - time];
			return dir;
        }
		/// <summary>
		/// Same draw as GetRandomPos, fixed to eight entries, but returns the chosen index instead
		/// of a direction.
		/// </summary>
		private int GetRandomPosIndex(int time, ref int[] dirIndexs)
		{
			if (time < 0 || !(time < 8)) return 0;
			int rIndex = SkillIns.Mgr.GetRoot().Random.Range(1, 8 - time) - 1;
			int newIndex = dirIndexs[rIndex];
			dirIndexs[rIndex] = dirIndexs[7 - time];
			return newIndex;
		}
		private void DisposeSpecialInactive()
		{
			if (Data._wSpecialType == 0) return;
			switch ((ScSpeciallyExplodeType)Data._wSpecialType)
			{
				case ScSpeciallyExplodeType.SET_CreateBait:
					if (mUnitTarget != null)
					{
						// The bait is killed and the reference dropped.
						mUnitTarget.UnitAttribute.Dead();
						mUnitTarget = null;
					}
					break;
				case ScSpeciallyExplodeType.SET_CreateExplode:
                    if (Data.SpecialParams == null || Data.SpecialParams.Count < 5) return;
					// Params are the x scale, z scale, explosion count, explosion id and per-slot
					// delay, plus an optional sixth that multiplies the z scale.
					float radius0 = (float)Data.SpecialParams[0].value;
					float radius1 = (float)Data.SpecialParams[1].value;
					int num = (int)Data.SpecialParams[2].value;
					int explodeID = (int)Data.SpecialParams[3].value;
					float delay = (float)Data.SpecialParams[4].value;
                    int height = 1;
                    if (Data.SpecialParams.Count == 6)
                    {
                        height = (int)Data.SpecialParams[5].value;
                    }

					int[] indexs = null;
					// Turns the grid to the skill's facing: a rotation from +x to CurDir, combined
					// with a 270° turn about the up axis.
					Quaternion q = Quaternion.FromToRotation(Vector3.right, SkillIns.CurDir) * Quaternion.AngleAxis(270f, Vector3.up);
					for (int i = 0, end = num; i < end; i++)
					{
						// The slot pool is refilled every 25 explosions, so counts above 25 reuse
						// grid slots in a new random order.
						if (i % MaxCreateExplode == 0)
						{
                            indexs = new int[MaxCreateExplode];
                            for (int j = 0;
                                j < MaxCreateExplode; j++)
                            {
                                indexs[j] = j;
                            }
						}
                        Fixedpoint.fVector3 dir = GetRandomPos(i % MaxCreateExplode, ref indexs, MaxCPRectangleDir, MaxCreateExplode);
						// The slot index stored in y becomes the delay multiplier: slot 7 with a
						// delay of 0.2 fires after 1.4.
						Fixedpoint.fInt dirScale = dir.y;
						dir.x = dir.x * radius0;
						dir.y = 0;
						// With radius0 2, radius1 1 and height 3, grid offset (2,_,-1) becomes
						// local offset (4,0,-3) before rotation.
						dir.z = dir.z * height * radius1;
						Fixedpoint.fVector3 dirPos = (Fixedpoint.fVector3)(q * dir) + SkillIns.CurPos;
						Fixedpoint.fInt newDelay = dirScale * delay;
						((ScSkillMgr)SkillIns.AIer.Entity.Mgr).CreateExplode(explodeID,
							SkillIns.Mgr.GetRoot().GetWalkabledPos(dirPos, true), 
							SkillIns.CurDir, 
							SkillIns.TeamID, 
							SkillIns.WeaponAntiDefense, 
							SkillIns.AttackWeaponCoef, 
							-1, 
							SkillIns._InheritDamage,
							(float)newDelay,
							SkillIns._InheritBuffLevel);
					}
					break;
			}
		}
		/// <summary>
		/// Applies per-check special effects to the units just found; CheckHurt calls it before
		/// CalculateHurt damages them.
		/// </summary>
		private void DisposeSpecialUpdate(List<ScCollider> colliders)
		{
			if (Data._wSpecialType == 0) return;
			ScUnit collider = null;
			switch ((ScSpeciallyExplodeType)Data._wSpecialType)
			{
				case ScSpeciallyExplodeType.SET_PointFire: 
                    if (Data.SpecialParams == null || Data.SpecialParams.Count<1) return;
                    // Point fire starts for the team only if at least one unit was found.
                    if (colliders.Count != 0)
                        SkillIns.AIer.Entity.Mgr.GetRoot().UnitMgr.StartPointFireState(SkillIns.TeamID, (int)Data.SpecialParams[0].value, (float)SkillIns.WeaponAntiDefense, (float)SkillIns.AttackWeaponCoef, SkillIns.DamageType);
					break;
				case ScSpeciallyExplodeType.SET_CreateBait:
					if (mUnitTarget != null)
					{
						int len = colliders.Count;
						for (int i = 0; i < len; i++)
						{
							collider = colliders[i].HoldObj;
							if (collider != null)
							{
								// Each hit unit gets the bait as its BaitTarget.
								collider.BaitTarget = mUnitTarget;
							}
						}
					}
					break;
				case ScSpeciallyExplodeType.SET_ForceMove:
					for (int i = 0, end = colliders.Count; i < end; i++)
					{
						collider = colliders[i].HoldObj;
						if(collider != null)
						{
							// Each hit unit's ForceMovePoint is set to the explosion centre.
							collider.ForceMovePoint = SkillIns.CurPos;
						}
					}
					break;
                case ScSpeciallyExplodeType.SET_Debuff_InheritDamage:
                    if (Data.SpecialParams == null || Data.SpecialParams.Count < 1) return;
					for (int i = 0, end = colliders.Count; i < end; i++)
					{
						collider = colliders[i].HoldObj;
						if(collider != null)
						{
                            for (int j = 0; j < Data.SpecialParams.Count; j++)
                            {
    							// Every param is a buff id, applied to every hit unit with the
    							// inherited damage, or the configured damage when none is
    							// inherited.
    							SkillIns.Mgr.GetRoot().SkillMgr.CreateBuff((int)Data.SpecialParams[j].value, collider, SkillIns.WeaponAntiDefense, SkillIns.AttackWeaponCoef, SkillIns.DamageType, SkillIns._InheritDamage == 0 ? Data._wDamage : SkillIns._InheritDamage, SkillIns._InheritBuffLevel);
                            }
						}
					}
					break;
				case ScSpeciallyExplodeType.SET_TeamBetray:
                    if (Data.SpecialParams != null && Data.SpecialParams.Count >= 2 )
					{
						int debuffID = (int)Data.SpecialParams[0].value;
						// Population budget: a soldier or carrier is only affected if its
						// population still fits under num. For example, num 5 with populations 2,
						// 4, 3 takes the 2, skips the 4 (6 > 5), takes the 3 and stops at exactly
						// 5.
						int num = (int)Data.SpecialParams[1].value;
						int curCount = 0;
						for (int i = 0, end = colliders.Count; i < end; i++)
						{
							collider = colliders[i].HoldObj;
							if(collider == null) continue;
							if (collider.UnitType == ScUnitType.SUT_SOLDIER
								|| collider.UnitType == ScUnitType.SUT_CARRIER)
							{
								ScSoldierAttribute attribute = collider.SoldierAttribute;
								if (attribute.UnitData._unitPopulation + curCount > num) continue;
								SkillIns.Mgr.GetRoot().SkillMgr.CreateBuff(debuffID, collider, SkillIns.WeaponAntiDefense, SkillIns.AttackWeaponCoef, SkillIns.DamageType, 0f, SkillIns._InheritBuffLevel);
                                curCount += attribute.UnitData._unitPopulation;
                                if (curCount == num)
                                {
                                    break;
                                }
							}
						}
					}
					break;
                case ScSpeciallyExplodeType.SET_DeadExplode:
                    for (int i = 0, end = colliders.Count; i < end; i++)
                    {
                        collider = colliders[i].HoldObj;
                        if (collider != null)
                        {
                            // Hit units are killed by setting their HP to 0.
                            collider.UnitAttribute.SetHp(0);
                        }
                    }
                    break;
			}
		}
		#endregion Special

		public void UpdateDelay(Fixedpoint.fInt _dt)
		{
			if (mActive) return;
			// A zero delay activates on the first update; otherwise activation waits for the
			// configured delay plus the skill's SubjoinTime.
			if (Data._wDelayTime == 0)
			{
				mActive = true;
				return;
			}
			mDelayTime += _dt;
            if (mDelayTime >= Data._wDelayTime + SkillIns.SubjoinTime)
			{
				mActive = true;
			}
		}
		public void UpdateTime(Fixedpoint.fInt _dt)
		{
			mTime += _dt;
			mIntervalTime += _dt;
			// Without a positive interval, mNeedCheckHurt is never set again, so the explosion
			// hits only once per enable.
			if (Data._wIntervalTime > 0 && mIntervalTime >= Data._wIntervalTime)
			{
				mNeedCheckHurt = true;
				mIntervalTime = 0;
			}
			// Lifetime counts only from activation; once it reaches the total time, the skill is
			// invalidated and this AI disabled.
			if (mTime >= Data._wTotalTime)
			{
				SkillIns.IsValid = false;
				Disable();
			}
		}
		public void CheckHurt()
		{
			if (!mNeedCheckHurt) return;
			mSearchRect.SetPos(SkillIns.CurPos.x, SkillIns.CurPos.z);
			// The square has a side of twice the damage radius, centred on the skill's x-z
			// position, so it encloses the damage circle.
			mSearchRect.SetScale(Data._wDamageRadius * 2, Data._wDamageRadius * 2);
            mFiltParam.Reset();
            // Cleared before the search, so a null or empty result still waits for the next
            // interval before searching again.
            mNeedCheckHurt = false;
            mFiltParam.AddFP_ActiveShield(true);
			// Each friend-damage mode adds a different team condition; any other value adds none.
			switch (Data._wFriendDamage)
			{
				case (int)ScExplodeFriendDamage.SEFD_NO: //不伤害队友
					mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, true);
					break;
				case (int)ScExplodeFriendDamage.SEFD_YES: //伤害队友
                    mFiltParam.AddFP_FiltEnemy(SkillIns.TeamID, false);
					break;
                case (int)ScExplodeFriendDamage.SEFD_ALL://全军伤害
                    mFiltParam.AddFP_FiltAllTeam();
                    break;
			}
            //设置条件
            if (Data.SelectTargetTypes != null && Data.SelectTargetTypes.Count != 0)
            {
                mFiltParam.AddFP_UnitFiltTypes(Data.SelectTargetTypes);
            }
            //设置忽略条件
            if (Data.IgnoreTargetTypes != null && Data.IgnoreTargetTypes.Count != 0)
            {
                mFiltParam.AddFP_UnitFiltIgnoreTypes(Data.IgnoreTargetTypes);
            }

            //uses quadtree to find all units in search-rect. Then choose the right units
            List<ScCollider> colliders = UnitFilter.SearchCollidersEx(ref mSearchRect, mFiltParam);
			if (colliders == null) return;

			// Special effects run first, so effects such as bait or force-move are set on the same
			// units this check damages.
			DisposeSpecialUpdate(colliders);

			for (int i = 0, end = colliders.Count; i < end; i++)
			{
                CalculateHurt(colliders[i]);
			}
		}

		private void CalculateHurt(ScCollider collider)
		{
			// The hit record is taken from the pool and handed to the unit's OnHit at the end.
			ScHitInfo hitInfo = ObjectPool<ScHitInfo>.Claim();
			hitInfo.HitType = (ScHitType)Data._wShowType;
			Fixedpoint.fInt damage = (Fixedpoint.fInt)(SkillIns._InheritDamage == 0 ? Data._wDamage : SkillIns._InheritDamage);
            ScUnit unit = collider.HoldObj;
            if (unit == null) return;
			
			//动态防御力是在Skillins创建的时候根据兵种计算好的存在SkillIns.WeaponAntiDefense中
			damage = SkillResult.CalculateSkillExplodeHurt(unit, SkillIns, (ScSkillMgr)SkillIns.Mgr);

			//Attack bonus
			if (SkillIns.Originator != null && SkillIns.Originator.UnitAttribute.CriticalProbability != 0)
			{
				// A critical hit doubles the damage when a random roll between 0 and 1 is at or
				// below the originator's critical chance.
				if ((Fixedpoint.fInt)SkillIns.Mgr.GetRoot().Random.Range(0f, 1f) <= SkillIns.Originator.UnitAttribute.CriticalProbability)
				{
					hitInfo.ExtraType = ScHitExtraType.SHT_Critical;
					damage *= 2;
				}
			}

            // Dodge is rolled after the critical, so a dodge overrides it: damage becomes 0 and
            // the hit is shown as a dodge.
            if (unit.UnitAttribute.DodgeProbability != 0)
            {
                if ((Fixedpoint.fInt)SkillIns.Mgr.GetRoot().Random.Range(0f, 1f) <= unit.UnitAttribute.DodgeProbability)
                {
                    hitInfo.HitType = ScHitType.SHT_NIL;
                    hitInfo.ExtraType = ScHitExtraType.SHT_DODGE;
                    damage = 0;
                }
            }
			
			// Hurt, the debuff and OnHit still run on a dodge, just with zero damage.
			unit.UnitAttribute.Hurt(damage);
			if (Data._wDebuff != 0)
			{
				SkillIns.Mgr.GetRoot().SkillMgr.CreateBuff(Data._wDebuff, unit, SkillIns.WeaponAntiDefense, SkillIns.AttackWeaponCoef, SkillIns.DamageType, 0f, SkillIns._InheritBuffLevel);
			}

			// The hit direction points from the explosion centre to the unit.
			hitInfo.HitDir = unit.CurPos - SkillIns.CurPos;
			hitInfo.HitPoint = SkillIns.CurPos;
			hitInfo.Hurt = damage;
			unit.OnHit(SkillIns.Originator, hitInfo);
		}

		public override void Update(float _dt)
		{
			// Each frame runs the delay first, then the damage check, then the timers, so the
			// first active frame always checks before the lifetime can expire.
			if (!SkillIns.IsValid) return;
			UpdateDelay(_dt);
			if (!mActive) return;

			CheckHurt();
			UpdateTime(_dt);
		}
		
		#region override functions
		public ScSkillExplode() : base()
		{
		}
		
		/// <summary>
		/// A pooled instance may be reused for another skill, so the cached skill, data and filter
		/// references and all timers are cleared here.
		/// </summary>
		public sealed override void OnEnterPool()
		{
			base.OnEnterPool();
			
			#region Data
			mData = null;
			#endregion Data
			#region Skill
			mSkill = null;
			#endregion Skill
            #region UnitFilter
            mFilter = null;
            #endregion UnitFilter

            mNeedCheckHurt = true;
			mTime = 0;
			mIntervalTime = 0;
			mActive = false;

			mDelayTime = 0;

			mUnitTarget = null;
            mFiltParam.Reset();
		}
		
		public sealed override void OnRelease()
		{
			base.OnRelease();

            // Returns this instance to the pool that FillAIForAIer claims from.
            ObjectPool<ScSkillExplode>.Release(this);
		}
		#endregion override functions
	}
}
