/*
 * Runs a defense building unit. The constructor creates the unit's AI entity from its defense
 * data, sets its HP and weapon skill, and registers a vision buff. Defense, weapon coefficient and
 * max HP come from the defense data and are scaled by the battle bonus when the battle's start
 * info has one. Soldiers can occupy the building's slot nodes as shield holders, and the first
 * holder binds the building to that holder's team. SetBoundSpaces registers colliders in the root
 * space list and tags the A* graph, and RemoveQuadSpace undoes both, resetting the tags to 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


using Fixedpoint;
using Pathfinding;

namespace Bravetec.Unit
{
	public class ScBulidAttribute : ScUnitAttribute
	{
		public int mUniqId = 0;
		ScUnitDefenseData mDefenseData = null;
		/// <summary>
		/// Casts mUnit.Data on first read and caches the result. If the cast yields null, the cast
		/// is tried again on the next read.
		/// </summary>
		public ScUnitDefenseData DefenseData
		{ 
			get 
			{ 
				if (mDefenseData == null)
					mDefenseData = mUnit.Data as ScUnitDefenseData; 
				return mDefenseData; 
			} 
		}
		List<ScSlotNode> mNodes = null;
		/// <summary>
		/// A value of -1 means no team is bound. The first successful AddHolder2Node sets it, and
		/// it resets to -1 once every node is empty or all nodes are cleared.
		/// </summary>
		int mBindTeamID = -1;

		public ScBulidAttribute (ScUnit unit, UnitParam param) : base(unit, param) 
		{
			// With a null unit the constructor stops here, so no AI, HP, skill or buffs are set
			// up.
			if (unit == null)
				return;
			mLogicAI = mUnit.Mgr.GetRoot().ULogicMgr.CreateEntity (DefenseData._unitDefenseAI, mUnit) as ScULogic;
			InitHp(UnitAttributeMaxHp);
			AnimState = (int)ScUnitState.US_BULID;
			AddWeaponSkill(DefenseData._unitDefenseSoltContent);

			InitBuffAffectAtt();
		}



		protected override  void OnDead()
		{
			base.OnDead ();
			ClearAllNodes ();
			AnimState = (int)ScUnitState.US_DIE;
		}


		public float UnitAttributeDefense 
		{
			get
			{
				if (mUnit.Mgr.GetRoot().GetBattle().startInfo == null ||
					mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus == null)
					return DefenseData._unitDefenseDefV;
				
				// The defense adjustment is added, not multiplied, because eliteCoef stays 1 here.
				// For example, base 10 with an adjustment of 5 gives 15.
				float def =  mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.defenceAddjust;
				float eliteCoef = 1.0f;
				return (DefenseData._unitDefenseDefV + def) * eliteCoef;
			}
		}
		public float UnitAttributeWeaponCoef 
		{
			get
			{
				if (mUnit.Mgr.GetRoot().GetBattle().startInfo == null ||
					mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus == null)
					return DefenseData._unitDefenseWeaponCof1;
				
				float atk =  mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.attackCoefAddjust;
				float eliteCoef = 1.0f;
				// Any _unit_eliteParam other than 1 brings eliteCoefAddjust in as well. For
				// example, coefficient 2, attack adjustment 1.5 and elite 1.2 give 3.6.
				if (DefenseData != null && DefenseData._unit_eliteParam != 1)
				{
					eliteCoef = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.eliteCoefAddjust;
				}
				return DefenseData._unitDefenseWeaponCof1 * atk * eliteCoef;
			}
		}
		public float UnitAttributeMaxHp
		{
			get
			{
				if (mUnit.Mgr.GetRoot().GetBattle().startInfo == null ||
					mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus == null)
					return DefenseData._unitDefenseMaxHp;
				
				float hp =  mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.hpAddjust;
				float eliteCoef = 1.0f;
				if (DefenseData != null && DefenseData._unit_eliteParam != 1)
				{
					eliteCoef = mUnit.Mgr.GetRoot().GetBattle().startInfo.battleBonus.eliteCoefAddjust;
				}
				// Team 1 skips hpAddjust but still gets the elite factor. For example, base 1000,
				// hp 1.5 and elite 2 give 2000 for team 1 and 3000 for other teams.
				if (TeamID == 1)
					return DefenseData._unitDefenseMaxHp * eliteCoef;
				return DefenseData._unitDefenseMaxHp * hp * eliteCoef;
			}
		}

		public override bool Update (float _dt)
		{
			UpdateBornState(_dt);

			// While stunned, skills and AI pause, but the attribute update, including the node
			// refresh, still runs.
			if (!mStunState.BCurValue)
			{
				UpdateSkill(_dt);
				UpdateAI(_dt);
			}
			
			bool res = UpdateUnitAttribute (_dt);
			
			
			return res;
		}

		public override bool UpdateUnitAttribute (float _dt)
		{
			// Refreshes node holders before the base attribute update, so mBindTeamID is released
			// as soon as every node empties.
			UpdateNodes();
			return base.UpdateUnitAttribute(_dt);
		}

		public override int GetAttType ()
		{
			return DefenseData._unitDefenseType;
		}

		public override int GetAttackWeight ()
		{
			return DefenseData._unit_attack_weight;
		}

		protected override void InitBuffAffectAtt ()
		{
			base.InitBuffAffectAtt();
			// Keeps the buff affect created from the defense vision value so it can be referred to
			// later.
			mBuffVision = base.AddBuffAffectAtt(3, DefenseData._unitDefenseVision, (Action)null);
		}

		#region add node shield



		/// <summary>
		/// Accepts only soldiers, and only from the bound team once one is set. The unit's heading
		/// is its facing, or the vector to its enemy target when it has one. It is placed in the
		/// first free node whose Forward lies within 60 degrees of that heading.
		/// </summary>
		public bool AddHolder2Node(ScUnit unit)
		{
			if (mNodes == null)
				return false;

			if (unit.UnitType != ScUnitType.SUT_SOLDIER)
				return false;
			

			if (mBindTeamID >= 0 && unit.UnitAttribute.TeamID != mBindTeamID)
				return false;

			Vector3 dir = unit.CurDir;
			if (unit.UnitAttribute.EnemyTarget != null)
				dir = unit.UnitAttribute.EnemyTarget.CurPos - unit.CurPos;
			int cnt = mNodes.Count;
			for (int i = 0; i < cnt; ++i)
			{
				if (mNodes[i].HadHolder())
					continue;

				if (fVector3.InAngle(mNodes[i].Forward.normalized, dir.normalized, 60))
				{
					mNodes[i].SetHolder(unit);
					unit.SoldierAttribute.SetShielder(mUnit, mNodes[i], DefenseData._unitDefenseBuffId);
					mBindTeamID = unit.UnitAttribute.TeamID;
					return true;
				}
			}

			return false;
		}

		public void RemoveHolder4Node(ScUnit unit)
		{
			if (mNodes == null)
				return;

			if (unit.UnitType != ScUnitType.SUT_SOLDIER)
				return;

			int cnt = mNodes.Count;
			for (int i = 0; i < cnt; ++i)
			{
				// Stops at the first node that reports it cleared the unit, so each call frees at
				// most one node.
				if (mNodes[i].Clear(unit))
					break;
			}
		}

		public void UpdateNodes()
		{
			if (mNodes == null)
				return;

			// Stays true only if no node still has a holder after the refresh.
			bool isEmption = true;
			int cnt = mNodes.Count;
			for (int i = 0; i < cnt; ++i)
			{
				mNodes[i].UpdateHolder();
				if (mNodes[i].HadHolder())
				{
					isEmption = false;
				}
			}
			if (isEmption)
			{
				mBindTeamID = -1;
			}
		}

		/// <summary>
		/// True when a non-empty node list has been set. It decides which space list the colliders
		/// enter and leave.
		/// </summary>
		public bool IsHolder {
			get {
				return mNodes != null && mNodes.Count != 0;
			}
		}
		public void ClearAllNodes()
		{
			if (mNodes == null)
				return;

			int cnt = mNodes.Count;
			for (int i = 0; i < cnt; ++i)
			{
				mNodes[i].Clear(true);
			}
			mBindTeamID = -1;
		}
		#endregion

		#region AStarPath
		/// <summary>
		/// Union rectangle covering all bound spaces, rebuilt by each SetBoundSpaces call.
		/// </summary>
		Bravetec.QuadSpace.ScQuadRect mCheckReck = new Bravetec.QuadSpace.ScQuadRect();
		public void SetBoundSpaces(List<Level.ScLevelSpace> spaces)
		{
			if (mUnit == null)
				return;
			
			// Calling this again first removes the previous colliders and their graph tags.
			if (mCollider != null && mCollider.Count != 0)
			{
				RemoveQuadSpace();
			}
			
			if (mCollider == null)
				mCollider = new List<Bravetec.QuadSpace.ScCollider>();
			
			Bravetec.QuadSpace.ScCollider sc = null;
			int SpaceCnt = spaces.Count;
			for(int i = 0; i < SpaceCnt; ++i)
			{
				Bravetec.QuadSpace.ScQuadRect rect = spaces[i].RootRect;
				
				sc = new Bravetec.QuadSpace.ScCollider(rect);
				sc.isShield = DefenseData._unitVisionBlind == 1; 
				// Shield colliders get a positive height and others a negative one. For example, a
				// space height of 3 gives 3 or -3.
				sc.Hight = ((sc.isShield ? 1 : -1) * spaces[i].Height);
				sc.HoldObj = mUnit;

				// Holders go to the shield list. Otherwise, team 0 shields go to the barrier list
				// and any nonzero team goes to its team list.
				if (IsHolder)
				{
					mUnit.Mgr.GetRoot().SpaceList.PushShieldSpace(sc);
				}
				else
				{
					if (sc.isShield && TeamID == 0)
					{
						mUnit.Mgr.GetRoot().SpaceList.PushBarrierSpace(sc);
					}
					if (TeamID != 0)
						mUnit.Mgr.GetRoot().SpaceList.PushTeamSpace(TeamID, sc);
				}

				mCollider.Add(sc);
				
				Bravetec.Level.ScLevelSpace space = spaces[i];
				Vector3 pos = new Vector3(space.RootRect.X, 0, space.RootRect.Y);
				Vector3 size = new Vector3(space.RootRect.Width, 1, space.RootRect.Height);
				Bounds bound = new Bounds(pos, size);
				UpdateLevelTag(bound, DefenseData._unitDefenseLevelTag);

				// The first rect is copied, and later rects widen it. For example, (0,0,2,2) plus
				// (1,-1,4,1) gives (0,-1,4,2).
				if (i == 0)
				{
					mCheckReck = spaces[i].RootRect;
				}
				else
				{
					fInt MinX = (mCheckReck.MinX < spaces[i].RootRect.MinX) ? mCheckReck.MinX : spaces[i].RootRect.MinX;
					fInt MinY = (mCheckReck.MinY < spaces[i].RootRect.MinY) ? mCheckReck.MinY : spaces[i].RootRect.MinY;
					fInt MaxX = (mCheckReck.MaxX > spaces[i].RootRect.MaxX) ? mCheckReck.MaxX : spaces[i].RootRect.MaxX;
					fInt MaxY = (mCheckReck.MaxY > spaces[i].RootRect.MaxY) ? mCheckReck.MaxY : spaces[i].RootRect.MaxY;
					mCheckReck.Set (MinX, MinY, MaxX, MaxY);
				}
			}
		}

		public void RemoveAndUpdateReginon(int tag)
		{
			// The tag argument is not used, and only the removal runs.
			RemoveQuadSpace();
		}

		public void SetBoundsTag(int tag)
		{
			List<Level.ScLevelSpace> listSpace = null;
			// Looks up the spaces stored for this building's mUniqId and tags each one.
			if (mUnit.Mgr.GetRoot().LevelData.SpaceMap.TryGetValue(mUniqId, out listSpace))
			{
				for(int i = 0; i < listSpace.Count; ++i)
				{
					Bravetec.Level.ScLevelSpace space = listSpace[i];
					Vector3 pos = new Vector3(space.RootRect.X, 0, space.RootRect.Y);
					Vector3 size = new Vector3(space.RootRect.Width, 1, space.RootRect.Height);
					Bounds bound = new Bounds(pos, size);
					UpdateLevelTag(bound, tag);
				}
			}
		}

		public void UpdateLevelTag(Bounds bound, int tag)
		{
			// Changes only node tags. Walkability and physics are left as they are, and no penalty
			// is added.
			GraphUpdateObject guo = new GraphUpdateObject(bound);
			guo.modifyWalkability = false;
			guo.setWalkability = false;
			guo.addPenalty = 0;
			guo.updatePhysics = false;
			guo.updateErosion = true;
			guo.resetPenaltyOnPhysics = true;
			guo.modifyTag = true;
			guo.setTag = tag;
			mUnit.Mgr.GetRoot().Astar.UpdateGraphs(guo);
		}

		#endregion
		public void SetSlotNode(List<ScSlotNode> nodes)
		{
			if (mUnit == null)
				return;

			mNodes = nodes;
		}
		#region quadspace && ASTAR reigin

		/// <summary>
		/// Pops each collider from the same list SetBoundSpaces chose, based on the current
		/// IsHolder and TeamID. Those values must therefore match the ones at push time.
		/// </summary>
		protected override void RemoveQuadSpace()
		{
			base.RemoveQuadSpace ();
			if (mCollider == null||mCollider.Count == 0)
				return;

			int spaceCnt = mCollider.Count;
			for(int i = 0; i < spaceCnt; ++i)
			{
				Bravetec.QuadSpace.ScCollider collider = mCollider[i];
				Vector3 pos = new Vector3(collider.Bound.X, 0, collider.Bound.Y);
				Vector3 size = new Vector3(collider.Bound.Width, 1, collider.Bound.Height);
				Bounds bound = new Bounds(pos, size);
				// Resets the graph tag under each collider to 0 before the collider is dropped.
				UpdateLevelTag(bound, 0);

				if (IsHolder)
					mUnit.Mgr.GetRoot().SpaceList.PopShieldSpace(mCollider[i]);
				else
				{
					if (mCollider[i].isShield && TeamID == 0)
					{
						mUnit.Mgr.GetRoot().SpaceList.PopBarrierSpace(mCollider[i]);
					}
					if (TeamID != 0)
						mUnit.Mgr.GetRoot().SpaceList.PopTeamSpace(TeamID, mCollider[i]);
				}
				
				// Detaches the collider from this unit before the list is cleared.
				mCollider[i].HoldObj = null;	
			}
			mCollider.Clear();

		}

		public override Bravetec.QuadSpace.ScCollider GetBaseCollider()
		{
			// Returns the first bound space's collider, or null before any spaces are bound.
			if (mCollider != null && mCollider.Count != 0)
			{
				return mCollider[0];
			}
			return null;
		}
		#endregion


		public override void CollectMsg ()
		{
			// Max HP is recomputed on every collection, so a changed battle bonus reaches the
			// client.
			mSer2CliMsg.maxHP = UnitAttributeMaxHp;

			if (mEnableBornState)
			{
				AnimState = (int)ScUnitState.US_BULID_END;
			}

			base.CollectMsg ();
		}

	}
}
