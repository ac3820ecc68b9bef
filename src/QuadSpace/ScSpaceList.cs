/*
 * Groups the quad spaces for one battle area: one for barriers, one for shields, team slots
 * created on first insert, and one shared space for teams 100, 200 and 300. Every space covers the
 * same region and split count given at construction. Other team ids map to a slot by their last
 * digit, so 3, 13 and 23 share slot 3. Barrier and shield spaces re-place moved colliders only
 * when a removal has flagged them and their update method runs, while team spaces update on every
 * UpdateTeamSpace call. Clear nulls every space.
 */
using System.Collections.Generic;
using Fixedpoint;
using Bravetec.Battle;
using Bravetec.Unit;
using Bravetec.QuadSpace;
using UnityEngine;


namespace Bravetec.QuadSpace
{
    //所有分区使用
    public class ScSpaceList
    {
        /// <summary>
        /// These are stored in fixed point but cast to int and float when each space is built;
        /// mLength serves as the height.
        /// </summary>
        private fInt mSplitCount;
        private fInt mX;
        private fInt mY;
        private fInt mWidth;
        private fInt mLength;

	    public ScQuadSpace BarrierSpace
        {
            get
            {
                return mBarrierSpace;
            }
        }
        /// <summary>
        /// Indexed by team_id % 10 minus one, so team 23 uses slot 3 at index 2.
        /// </summary>
        private ScQuadSpace[] mTeamSpaces = new ScQuadSpace[10];
        /// <summary>
        /// Created on the first push of team 100, 200 or 300, and null until then.
        /// </summary>
        private ScQuadSpace mAllEnemySpace = null;
        private ScQuadSpace mBarrierSpace = null;
        /// <summary>
        /// Set only by a removal, so moved barriers are re-placed only on the next
        /// UpdateBarrierSpace after some Pop. The shield flag works the same way.
        /// </summary>
        private bool mNeedUpdateBarrierSpace = false;

        private ScQuadSpace mShieldSpace = null;
        private bool mNeedUpdateShieldSpace = false;
        /// <summary>
        /// Reused for every GetEnemyTeamID result and cleared on each call, so callers must copy it
        /// before calling again.
        /// </summary>
        private List<int> mEnemyTeams = new List<int>();

        public ScSpaceList(fInt splitCount, fInt x, fInt y, fInt width, fInt length)
        {
            mSplitCount = splitCount;
            mX = x;
            mY = y;
            mWidth = width;
            mLength = length;
            mBarrierSpace = CreateSpace();
            mShieldSpace = CreateSpace();
        }

        private ScQuadSpace CreateSpace()
        {
            return new ScQuadSpace((int)mSplitCount, (float)mX, (float)mY, (float)mWidth, (float)mLength);

        }

		public void PushBarrierSpace(  ScCollider  collider )
		{
            mBarrierSpace.Insert(collider);
		}

		public void PopBarrierSpace(  ScCollider  collider )
		{
            mBarrierSpace.Remove(collider);
			mNeedUpdateBarrierSpace=true;
		}

		public  void PushShieldSpace(  ScCollider  collider )
		{
            mShieldSpace.Insert(collider);
		}

		public void PopShieldSpace(  ScCollider  collider )
		{
            mShieldSpace.Remove(collider);
			mNeedUpdateShieldSpace=true;
		}

        public void PushTeamSpace(int team_id, ScCollider collider)
        {
            // A team_id ending in 0, other than these three, yields index -1 and throws;
            // PopTeamSpace ignores such ids instead.
            if (team_id == 100 || team_id == 200 || team_id == 300) //根节点 方便查找
            {
                if (mAllEnemySpace == null)
                    mAllEnemySpace = CreateSpace();
                mAllEnemySpace.Insert(collider);
            }
            else
            {
                int all_id = team_id % 10;
                if (mTeamSpaces[all_id - 1] == null)
                    mTeamSpaces[all_id - 1] = CreateSpace();
                mTeamSpaces[all_id - 1].Insert(collider);
            }
        }

        public void PopTeamSpace(int team_id, ScCollider collider)
        {
            if (this.mTeamSpaces == null)
                return;

            // Ids of zero or below are ignored. Id 105 maps to slot 5 here, just as in
            // PushTeamSpace.
            if (!(team_id > 0))
                return;

            if (team_id == 100 || team_id == 200 || team_id == 300)
            {
                if (mAllEnemySpace == null)
                    return;
                mAllEnemySpace.Remove(collider);
            }
            else
            {
                int realyTeamId = team_id % 10;
                if (mTeamSpaces.Length <= realyTeamId || realyTeamId <= 0)
                    return;

                if (mTeamSpaces[realyTeamId - 1] == null)
                    return;
                 mTeamSpaces[realyTeamId - 1].Remove(collider);
            }
         
        }
        public void UpdateShieldSpace()
        {
            if (mNeedUpdateShieldSpace)
            {
                mShieldSpace.Update();
                mNeedUpdateShieldSpace = false;
            }
        }
        public void UpdateBarrierSpace()
        {
            if (mNeedUpdateBarrierSpace)
            {
                mBarrierSpace.Update();
                mNeedUpdateBarrierSpace = false;
            }

        }
        /// <summary>
        /// Team spaces are updated on every call, unlike the barrier and shield spaces.
        /// </summary>
        public void UpdateTeamSpace()
        {
            for (int i = 0; i < 10; i++)
            {
                if (mTeamSpaces[i] != null)
                {
                    mTeamSpaces[i].Update();
                }
            }
            if (mAllEnemySpace != null)
            {
                mAllEnemySpace.Update();
            }
               
        }

        /// <summary>
        /// Examples with spaces in slots 1, 2 and 3: team 100 gets [1,2,3]; 150 and any id at or
        /// below 0 get themselves; 23 gets [1,2]; 15 gets [5]. Ids whose tens digit is 3 to 9, and
        /// ids of 200 and above, fall through the switch and get an empty list. Slots count from 1,
        /// and the all-enemy space is never listed.
        /// </summary>
        public List<int> GetEnemyTeamID(int team_id)
        {
            mEnemyTeams.Clear();
            if (team_id == 100)
            {
                for (int i = 0; i < 10; i++)
                {
                    if (mTeamSpaces[i] != null)
                    {
                        mEnemyTeams.Add(i + 1);
                    }
                }
                return mEnemyTeams;
            }
            else if ((team_id > 100 && team_id < 200)||team_id<=0)
            {
                mEnemyTeams.Add(team_id);
                return mEnemyTeams;
            }
            else
            {
                 int id = team_id % 10;
                switch (team_id / 10)
                {
                    case 0:
                        for (int i = 0; i < 10; i++)
                        {
                            if (mTeamSpaces[i] != null && i + 1 != id)
                            {
                                mEnemyTeams.Add(i + 1);
                            }
                        }
                        break;
                    case 1:
                        mEnemyTeams.Add(id);
                        break;
                    case 2:
                        for (int i = 0; i < 10; i++)
                        {
                            if (mTeamSpaces[i] != null && i + 1 != id)
                            {
                                mEnemyTeams.Add(i + 1);
                            }
                        }
                        break;
                }
                return mEnemyTeams;
            }
        }

        public int GetTeamRectState(int team_id, ref ScQuadRect pos
            , SearchFiltFunc filt)
        {
			// Only ids 0 to 99 are searched, and ids ending in 0 log and return 0. For 57 the slot
			// is 7, at index 6.
			if (team_id >= 100 || team_id < 0)
            {
                return 0;
            }
            int realyTeamid = team_id % 10;
            if (realyTeamid <= 0 || realyTeamid >= 10)
            {
                Debug.Log("miss SearchTeamArea  " + realyTeamid);
                return 0;
            }
            if (mTeamSpaces[realyTeamid - 1] == null)
                return 0;

            return mTeamSpaces[realyTeamid - 1].GetRectState(ref pos,filt);
        }

        public bool SearchTeamArea( int team_id, ref  ScQuadRect quad, ScQuadRect? IgnoreRect ,ref List<ScCollider> collidables, 
            SearchFiltFunc filt = null,int maxCount = -1,bool reset = true)
        {
			// Uses the same id mapping as GetTeamRectState, so ids of 100 and above, including
			// 100, 200 and 300, return false here; those are searched through
			// SearchAllEnemTeamArea.
			if (team_id >= 100 || team_id < 0)
            {
                return false;
            }
            int realyTeamid = team_id % 10;
            if (realyTeamid <= 0 || realyTeamid >= 10)
            {
                Debug.Log("miss SearchTeamArea  " + realyTeamid);
                return false;
            }
            if (mTeamSpaces[realyTeamid - 1] == null)
                return false;
           
            return mTeamSpaces[realyTeamid - 1].SearchArea(ref quad, IgnoreRect, ref collidables, filt, maxCount, reset);
        }
        public bool SearchAllEnemTeamArea( ref ScQuadRect quad, ScQuadRect? IgnoreRect, ref List<ScCollider> collidables,
                SearchFiltFunc filt = null, int maxCount = -1, bool reset = true)
        {
            // Returns false until a collider of team 100, 200 or 300 has been pushed.
            if (mAllEnemySpace == null)
                return false;
            return mAllEnemySpace.SearchArea( ref quad, IgnoreRect, ref collidables, filt, maxCount, reset);
        }

        public bool IsBlockInBarrierArea( fVector3 start, fVector3 end)
        {
            return mBarrierSpace.IsBlock(start, end);
        }

		public bool SearchBarrierArea( ref  ScQuadRect quad,ref List<ScCollider> collidables, SearchFiltFunc filt = null,int maxCount = -1)
		{
			// Always clears the list, and no ignore rect is offered here.
			return mBarrierSpace.SearchArea( ref quad, ref   collidables, filt, maxCount);
		}

        public bool SearchShieldArea(ref ScQuadRect quad, ref List<ScCollider> collidables, SearchFiltFunc filt = null, int maxCount = -1)
        {
            return mShieldSpace.SearchArea( ref quad, ref collidables, filt, maxCount);
        }

        /// <summary>
        /// Each space's Clear also empties the static branch and leaf pools that all spaces share.
        /// Afterwards every space field is null, and so is mTeamSpaces.
        /// </summary>
        public void Clear()
        {
            mBarrierSpace.Clear();
            mShieldSpace.Clear();
            for (int i = 0; i < 10; i++)
            {
                if (mTeamSpaces[i] != null)
                {
                    mTeamSpaces[i].Clear();
                }
                mTeamSpaces[i] = null;
            }
            if (mAllEnemySpace != null)
                mAllEnemySpace.Clear();
            mAllEnemySpace = null;
            mTeamSpaces = null;
            mBarrierSpace = null;
            mShieldSpace = null;
        }
    }
}
