/*
 * Wraps one side's ScSLGCamp for the battle scene. The constructor builds one ScBattPhalanx for
 * each occupied formation slot, up to nine, and most public methods pass the same command to every
 * non-null slot. Layout and direction come from the battle info: left for the attacking camp,
 * right for the defending one. ClearPhalanxSkill applies a skill round's HP fractions to each
 * phalanx, and ClearPhalanxAttack kills every living unit.
 */
using UnityEngine;
using ProtoMsg;

namespace Bravetec.SLGPVP
{
	public class ScBattCamp {

		private ScSLGCamp		mCamp;
		/// <summary>
		/// Indexed by formation slot 0-8; a null entry means the camp has no phalanx in that slot.
		/// </summary>
		private ScBattPhalanx[]	mBattPhalanxs;
		private ScSLGPVPBattle mBattle;
		/// <summary>
		/// Indexed by PhalanxType minus one for types 1-4; when two slots share a type, the later
		/// slot overwrites the earlier one.
		/// </summary>
		private ScBattPhalanx[] mBattPhalanxTypes;

		public ScSLGCamp SlgCamp
		{
			get { return mCamp; }
		}

		/// <summary>
		/// Gets the type of the battle phalanx.
		/// </summary>
		/// <returns>The battle phalanx type.</returns>
		/// <param name="type">Type.</param>
		public ScBattPhalanx GetBattPhalanxType(int type)
		{
			// Types above 4 are never registered, so they give null; type 1 maps to index 0.
			if (type > 4)
				return null;
			return  mBattPhalanxTypes[type - 1];
		}

		public ScBattCamp(ScSLGCamp camp, ScSLGPVPBattle battle) 
		{
			mBattle = battle;
			mCamp = camp;
			mBattPhalanxTypes = new ScBattPhalanx[4];
			ScSLGPhalanx phalanx = null;
			mBattPhalanxs = new ScBattPhalanx[9];

			for (int i = 0; i < 9; i++)
			{
				phalanx = mCamp.GetPhalanx(i);
				if (phalanx != null)
				{
					// The side value passed is 1 for the defending camp and 2 for the attacker.
					mBattPhalanxs[i] = new ScBattPhalanx(mBattle,i,
					                                     !mCamp.IsDefend ? mBattle.Info.LeftPhalanxLayout[i] : mBattle.Info.RightPhalanxLayout[i],
					                                     !mCamp.IsDefend ? mBattle.Info.LeftDir : mBattle.Info.RightDir,
					                                     mCamp.IsDefend ? 1 : 2,
					                                     phalanx
					                                     );
					if (phalanx.PhalanxType <= 4)
					{
						mBattPhalanxTypes[phalanx.PhalanxType - 1] = mBattPhalanxs[i];
					}
				}
			}
		}
		
		public void InsCamp()
		{
			// Slots are instantiated in descending order, from 8 down to 0.
			for (int i = 8; i >= 0; i--)
			{
				if (mBattPhalanxs[i] != null)
				{
					mBattPhalanxs[i].InsPhalanx();
				}
			}
		}
		
		public void RemovePVPUnit2Free()
		{
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					mBattPhalanxs[i].RemovePVPUnit2Free();
				}
			}
		}
		
		public void SetAttackCamp(ScBattCamp camp)
		{
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					mBattPhalanxs[i].SetAttackedCamp(camp);
				}
			}
		}
		
		public void ResetPhalanxIdleState()
		{
		}

		/// <summary>
		/// Each phalanx that finds a target writes into rpos. The first success sets hasPos. Every
		/// later success stops the scan when Random.Range(0,100) returns 51-99, which is 49 of the
		/// 100 values. rpos therefore holds whatever the last successful call wrote.
		/// </summary>
		public bool GetRandomAttackPos(ref Vector3 rpos)
		{
			bool hasPos = false;
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					if (mBattPhalanxs[i].GetRandomTargetPos(ref rpos))
					{
						if (hasPos)
						{
							if (UnityEngine.Random.Range(0, 100) > 50)
							{
								break;
							}
						}
						else
						{
							hasPos = true;
						}
					}
				}
			}
			if (hasPos)
			{
				return true;
			}
			return false;
		}

		public ScBattPhalanx GetPhalax4Slg(ScSLGPhalanx phalanx)
		{
			// FormationID is one-based: ID 1 is slot 0.
			return mBattPhalanxs[phalanx.FormationID - 1];
		}

		public void UpdatePhalanx(float dt)
		{
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					mBattPhalanxs[i].Update(dt);
				}
			}
		}

		public void ClearPhalanxAttack()
		{
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					// Killing the full living count wipes out each phalanx.
					int count = mBattPhalanxs[i].GetLivedNum();
					mBattPhalanxs[i].DeadUnit4Num(count);
				}
			}
		}

		public void ClearPhalanxSkill(ScSLGSkillRound	round)
		{
			if (round.phalanx_hps == null)
				return;
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					// dn is the number of units that should remain: TotalNum scaled by this side's
					// HP fraction, read from row 1 for the defender and row 0 for the attacker.
					// With TotalNum 200, a fraction of 0.25 and 120 alive, dn is 50 and 70 units
					// die. If fewer than dn are alive, none die.
					int dn = Mathf.Max(0, Mathf.RoundToInt(mBattPhalanxs[i].TotalNum * round.phalanx_hps[mCamp.IsDefend ? 1 : 0][i]));
					int ln = mBattPhalanxs[i].GetLivedNum();
					mBattPhalanxs[i].DeadUnit4Num(Mathf.Max(0, ln - dn));
				}
			}
		}

		public void UpdatePhalanxPVPMoving(float dt)
		{
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					mBattPhalanxs[i].UpdatePVPMoved(dt);
				}
			}
		}


		public void SetPVPUnitMovedTarget(Vector3 start, Vector3 end)
		{		
			// Only the difference between the two points is passed on, so every phalanx shifts by
			// the same offset.
			Vector3 offset = end - start; 
			for (int i = 0; i < 9; i++)
			{
				if (mBattPhalanxs[i] != null)
				{
					mBattPhalanxs[i].SetPVPUintOffset(offset);
				}
			}
		}
	}
}
