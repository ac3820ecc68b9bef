/*
 * Tracks a slot with a position and facing that one unit can hold, plus a ready flag that can only
 * be set while a holder is assigned. UpdateHolder drops a dead holder without touching it, while
 * the other Clear paths also reset the holder's shielder.
 */
using UnityEngine;

namespace Bravetec.Unit
{
    public class ScSlotNode
    {
        public Vector3 Pos;
        public Vector3 Forward;

        public bool HadHolder()
        {
            return ((mHolder != null) && !mHolder.UnitAttribute.IsDead);
        }

        public bool isReady() { return mIsReady; }

        public void SetHolder(ScUnit unit)
        {
            mHolder = unit;
        }

        public void Ready()
        {
            if (mHolder == null)
                return;

            mIsReady = true;
        }

        public void UpdateHolder()
        {
            if (mHolder != null)
            {
                if (mHolder.UnitAttribute.IsDead)
                {
                    // Passing false leaves the dead holder's shielder as it is.
                    Clear(false);
                }
            }
        }

        public void Clear(bool clear_holder = true)
        {
            if (clear_holder && mHolder != null)
            {
                mHolder.SoldierAttribute.SetShielder(null);
            }

            mHolder = null;
            mIsReady = false;
        }

        /// <summary>
        /// Clears only when unit is the current holder and reports whether it did.
        /// </summary>
        public bool Clear(ScUnit unit)
        {
            if (mHolder != null && mHolder == unit)
            {
                Clear();
                return true;
            }
            return false;
        }

        private ScUnit mHolder = null;
        private bool mIsReady = false;
    }
}
