using System;
using UnityEngine;
using Bravetec.Unit;

namespace Bravetec.SLGPVP
{
    /// <summary>
    /// A display unit's body on the ScGridMap: a square grid object that marches cell by cell to a
    /// target point, and the unit that walks after it at Speed.
    /// </summary>
    public class ScPVPUnit
    {
        private ScGridMap mMap;
        private ScUnit mUnit;
        private ScGridObj mGriObj;
        private float mSpeed = 10f;
        private bool mEnableTry = true;
        private int mTargetX;
        private int mTargetY;

        /// <summary>
        /// The grid object has not reached the target point yet.
        /// </summary>
        public bool needMoved = false;
        /// <summary>
        /// The unit is still walking to the grid object's cell.
        /// </summary>
        public bool mNeedUpdateObj = false;

        public ScGridObj GriObj { get { return mGriObj; } }
        public float Speed { set { mSpeed = value; } }
        /// <summary>
        /// False stops the body from trying further steps (carriers once the fight has begun).
        /// </summary>
        public bool EnableTry { set { mEnableTry = value; } }

        public ScPVPUnit(ScGridMap map, int unit_size, ScUnit unit)
        {
            mMap = map;
            mUnit = unit;
            mGriObj = map.CreateObj(unit_size);
            mGriObj.customObj = this;
        }

        /// <summary>
        /// Occupies the square at (x, y) and puts the unit in cell (x, y); false if it is not free.
        /// </summary>
        public bool init(int x, int y)
        {
            if (!mMap.Occupying(x, y, mGriObj))
                return false;
            mTargetX = x;
            mTargetY = y;
            Stop();
            Vector3 pos = mUnit.CurPos;
            mUnit.CurPos = pos + ToCell(pos);
            return true;
        }

        /// <summary>
        /// From pos to the centre of the grid object's first cell (lb), the cell the callers map
        /// the unit's position to, at pos's height.
        /// </summary>
        private Vector3 ToCell(Vector3 pos)
        {
            Vector2 cell = Vector2.zero;
            mMap.GridToWorldPos(mGriObj.lb_x, mGriObj.lb_y, ref cell);
            float half = mMap.DUnitSize * 0.5f;
            return new Vector3(cell.x + half, pos.y, cell.y + half) - pos;
        }

        public void SetTargetPoint(int x, int y)
        {
            mTargetX = x;
            mTargetY = y;
            needMoved = mGriObj.lb_x >= 0 && (mGriObj.lb_x != x || mGriObj.lb_y != y);
        }

        /// <summary>
        /// Once the unit has reached its cell, the grid object takes one step toward the target
        /// (around a blocked cell if it can); a body whose step would not bring it closer stays on
        /// its cell, and gives up unless only marching bodies stand in its way. The unit moves at
        /// Speed to its new cell.
        /// </summary>
        public void Update(float dt)
        {
            if (mUnit == null || mGriObj.lb_x < 0)
                return;

            if (needMoved && !mNeedUpdateObj)
            {
                int x = mGriObj.lb_x + Math.Sign(mTargetX - mGriObj.lb_x);
                int y = mGriObj.lb_y + Math.Sign(mTargetY - mGriObj.lb_y);
                int from_x = mGriObj.lb_x;
                int from_y = mGriObj.lb_y;
                if (mEnableTry && mMap.Occupying(x, y, mGriObj, true) && Far(mGriObj.lb_x, mGriObj.lb_y) < Far(from_x, from_y))
                {
                    mNeedUpdateObj = true;
                    needMoved = mGriObj.lb_x != mTargetX || mGriObj.lb_y != mTargetY;
                }
                else
                {
                    mMap.Occupying(from_x, from_y, mGriObj);
                    // A body that will step out of the way is waited for (tried again next frame),
                    // so whether a body gives up does not hang on the order the bodies update in.
                    needMoved = mEnableTry && OnlyMarchersOn(x, y);
                }
            }

            if (mNeedUpdateObj)
            {
                Vector3 pos = mUnit.CurPos;
                Vector3 to = ToCell(pos);
                float step = mSpeed * dt;
                if (to.magnitude <= step)
                {
                    mUnit.CurPos = pos + to;
                    mNeedUpdateObj = false;
                }
                else
                    mUnit.CurPos = pos + to.normalized * step;
            }
        }

        /// <summary>
        /// Every taken cell of the square at (x, y) is held by another body that is still marching
        /// and whose next step does not run into this one; false for obstacles and stopped bodies.
        /// </summary>
        private bool OnlyMarchersOn(int x, int y)
        {
            bool any = false;
            for (int i = 0; i < mGriObj.size; i++)
                for (int j = 0; j < mGriObj.size; j++)
                {
                    uint guid = mMap.GetGuid(x + i, y + j);
                    if (guid == (uint)ScGridMap.GridGuidType.GGT_FREE || guid == mGriObj.guid)
                        continue;
                    ScGridObj obj = mMap.FindObj(guid);
                    ScPVPUnit other = obj == null ? null : obj.customObj as ScPVPUnit;
                    if (other == null || !other.needMoved || other.StepsOnto(mGriObj))
                        return false;
                    any = true;
                }
            return any;
        }

        /// <summary>
        /// This body's next straight step toward its target overlaps obj's square.
        /// </summary>
        private bool StepsOnto(ScGridObj obj)
        {
            int x = mGriObj.lb_x + Math.Sign(mTargetX - mGriObj.lb_x);
            int y = mGriObj.lb_y + Math.Sign(mTargetY - mGriObj.lb_y);
            return x < obj.lb_x + obj.size && obj.lb_x < x + mGriObj.size &&
                   y < obj.lb_y + obj.size && obj.lb_y < y + mGriObj.size;
        }

        /// <summary>
        /// Squared distance in cells from (x, y) to the target point.
        /// </summary>
        private int Far(int x, int y)
        {
            return (mTargetX - x) * (mTargetX - x) + (mTargetY - y) * (mTargetY - y);
        }

        /// <summary>
        /// Stops where it is; the grid object keeps its cells.
        /// </summary>
        public void Stop()
        {
            needMoved = false;
            mNeedUpdateObj = false;
        }

        /// <summary>
        /// Frees the grid cells; init places the body again.
        /// </summary>
        public void Reset()
        {
            mMap.ReleaseObj(mGriObj);
            Stop();
        }

        public void Destroy()
        {
            mMap.DestroyObj(mGriObj);
            Stop();
            mUnit = null;
        }
    }
}
