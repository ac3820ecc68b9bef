/*
 * Computes a fixed-point steering force that pushes a moving unit away from nearby soldiers and
 * carriers. Update drives two timers: after each second it rebuilds the neighbor list from
 * collider searches, and after each 0.2 seconds it recomputes the force from that list and the
 * owner's desired velocity. GetForce clamps the stored force to MAX_FORCE and hands it out as a
 * Unity vector. The force stays zero until the first radar pass has filled the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Bravetec.QuadSpace;

namespace Bravetec.Unit
{
    public class ScSteerController
    {
        private const float RADAR_TIME = 1f;         // 雷達偵測的時間間隔
        private const float TICK_TIME = 0.2f;        // 方向 Force 跟新的週期
        private const int MAX_NEIGHBOR = 5;          // 鄰居數量上限
        private const float NEIGHBOR_RADIUS = 1.2f;  // 雷達搜尋半徑
        private const float FORCE_WEIGHT = 0.6f;     // 對方影響此單位的方向力
        private const float STATIC_FORCE_WEIGHT = 0.4f; // 靜止時此力加成
        private const float OFF_ANGLE_FORCE_WEIGHT = 0.02f;  // 偏離單位面對方向的範圍內
        private const float MAX_FORCE = 3f;          // 最大轉向力

        private ScUnitMove mOwner;
        /// <summary>
        /// Both timers are reset to zero when they fire, so the overshoot past the interval is
        /// dropped rather than carried into the next period.
        /// </summary>
        private Fixedpoint.fInt mRadarTimer;         // 雷達偵測計時器
        private Fixedpoint.fInt mTickTimer;          // 方向力跟新的週期
        List<ScUnit> mNeighbors = new List<ScUnit>();
        /// <summary>
        /// Result of the latest force tick; GetForce reads it and can overwrite it with a clamped
        /// value.
        /// </summary>
        private Fixedpoint.fVector3 mCalculatedForce;
        public bool enabled = true;


        /// <summary>
        /// One filter parameter object is kept and reset before each radar search instead of being
        /// built per call.
        /// </summary>
        private ScUnitFilter.ScUnitFiltParam mParam = new ScUnitFilter.ScUnitFiltParam();
        private ScSoldierAttribute mSoldier = null;
        /// <summary>
        /// Search rectangles, one per collider, created on the first radar pass and reused
        /// afterward.
        /// </summary>
        private List<Bravetec.QuadSpace.ScQuadRect> mBounds = null;


        #region 單位被堵住判斷
        private bool mIsBlock = false;
        public bool IsBlock
        {
            get
            {
                return mIsBlock;
            }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// The soldier attribute is cached once here; if it is null, UpdateRadar never adds
        /// neighbors and CalculateForce returns early with zero force.
        /// </summary>
        public ScSteerController(ScUnitMove _owner)
        {
            mOwner = _owner;
            mSoldier = mOwner.Unit.SoldierAttribute;
            mCalculatedForce = Vector3.zero;
        }
        #endregion

        #region Update
        /// <summary>
        /// Radar and force run on separate periods, so a force tick works from a neighbor list that
        /// can be up to a second old.
        /// </summary>
        public void Update(Fixedpoint.fInt _dt)
        {
            mRadarTimer += _dt;
            if (mRadarTimer > RADAR_TIME)
            {
                mRadarTimer = 0;
                UpdateRadar();
            }


            mTickTimer += _dt;
            if (mTickTimer > TICK_TIME)
            {
                mTickTimer = 0;

                // The force always follows the owner's current desired velocity, with the default
                // factor and force flag.
                CalculateForce(mOwner.mDesiredVelocity);
            }
        }
        #endregion

        #region 取得目轉向力
        /// <summary>
        /// Returns the force from the last tick instead of computing a new one, and stores the
        /// clamped value back into the field.
        /// </summary>
        public Vector3 GetForce()
        {
            // 將力量超出最大值的向量限制於範圍內
            if (mCalculatedForce.sqrMagnitude >= MAX_FORCE * MAX_FORCE || mCalculatedForce.sqrMagnitude <= (Fixedpoint.fInt)0)
                mCalculatedForce = mCalculatedForce.normalized * MAX_FORCE;

            return (Vector3)mCalculatedForce;
        }
        #endregion

        #region 搜尋鄰居
        private void UpdateRadar()
        {
            mNeighbors.Clear();
            // Units without colliders get an empty neighbor list and therefore no steering force.
            if (mSoldier != null && mSoldier.Collider != null && mSoldier.Collider.Count > 0) 
            {
                // The rectangle count is fixed by the collider count at the first call.
                if(mBounds == null)
                {
                    mBounds = new List<Bravetec.QuadSpace.ScQuadRect>();
                    for(int i = 0, j = mSoldier.Collider.Count; i < j; i++)
                    {
                        mBounds.Add(new Bravetec.QuadSpace.ScQuadRect());
                    }
                }
                mParam.Reset();
                List<Bravetec.QuadSpace.ScCollider> oColliders = null;
                for (int i = 0, j = mSoldier.Collider.Count; i < j; i++)
                {
                    Bravetec.QuadSpace.ScQuadRect rc = mBounds[i];
                    rc.SetPos(mSoldier.Collider[i].Bound.X, mSoldier.Collider[i].Bound.Y);
                    // The search box is the collider bound enlarged 3x for carriers and 2x for
                    // every other unit type.
                    if(mOwner.Unit.UnitType == ScUnitType.SUT_CARRIER)
                    {
                        rc.SetScale(mSoldier.Collider[i].Bound.Width * 3, mSoldier.Collider[i].Bound.Height * 3);
                    }
                    else
                        rc.SetScale(mSoldier.Collider[i].Bound.Width * 2, mSoldier.Collider[i].Bound.Height * 2);

                    // Carriers look only for carriers, while other units look for both soldiers
                    // and carriers.
                    if(mOwner.Unit.UnitType == ScUnitType.SUT_CARRIER)
                    {
                        oColliders = mOwner.Unit.Mgr.GetRoot().UnitMgr.Filter.SearchColliders(ref rc, mParam.AddFP_FiltEnemy(mOwner.Unit.UnitAttribute.TeamID, false).AddFP_SearchType(ScUnitType.SUT_CARRIER));
                    }
                    else
                    {
                        oColliders = mOwner.Unit.Mgr.GetRoot().UnitMgr.Filter.SearchColliders(ref rc, mParam.AddFP_FiltEnemy(mOwner.Unit.UnitAttribute.TeamID, false).AddFP_SearchType(ScUnitType.SUT_SOLDIER).AddFP_SearchType(ScUnitType.SUT_CARRIER));
                    }
                    if (oColliders == null || oColliders.Count == 0)
                        continue;
                    
                    for (int ii = 0, jj = oColliders.Count; ii < jj; ii++)
                    {
                        // A unit found through several colliders is added once for each hit, and
                        // only the first MAX_NEIGHBOR entries are used later.
                        if (oColliders[ii].HoldObj != null)
                            mNeighbors.Add(oColliders[ii].HoldObj);
                    }
                }
            }
        }
        #endregion

        #region 確認移動方向有無被堵住
        /// <summary>
        /// With no neighbors it returns before clearing mIsBlock, so the previous result is kept.
        /// </summary>
        private void CheckBlock()
        {
            int neighborCount = mNeighbors.Count > MAX_NEIGHBOR ? MAX_NEIGHBOR : mNeighbors.Count;
            if (neighborCount == 0)
                return;
            ScUnit neighbor = null;
            mIsBlock = false;
            for (int i = 0, j = neighborCount; i < j; i++)
            {
                neighbor = mNeighbors[i];
                if (neighbor == null || neighbor == mOwner.Unit)
                    continue;
                // The offset is not normalized, so distance matters as well as angle: with a
                // unit-length CurDir, a neighbor 2 units straight ahead gives 2 and counts as
                // blocking, while one 0.5 ahead gives 0.5 and does not.
                if (Vector3.Dot((Vector3)mOwner.Unit.CurDir, (Vector3)(neighbor.CurPos - mOwner.Unit.CurPos)) >= 0.95f)
                {
                    mIsBlock = true;
                    break;
                }
            }
        }
        #endregion

        #region 向量力量計算
        private void CalculateForce(Fixedpoint.fVector3 _v, float fartor=1f, bool force = false)
        {
            // v is the desired direction, or the facing when the unit has no desired velocity, and
            // is used later for the sideways adjustment.
            Fixedpoint.fVector3 v = (_v == Fixedpoint.fVector3.zero ? mOwner.Unit.CurDir : _v).normalized;
            mCalculatedForce = Vector3.zero;
            
            // A carrier standing still gets no steering force at all.
            if (mOwner.Unit.UnitType == ScUnitType.SUT_CARRIER && _v == Fixedpoint.fVector3.zero)
                return;

            int neighborCount = mNeighbors.Count > MAX_NEIGHBOR ? MAX_NEIGHBOR : mNeighbors.Count;
            if (neighborCount == 0)
                return;
            ScUnit neighbor = null;
            Fixedpoint.fVector3 pos1 = mOwner.Unit.CurPos;
            
            // Standing units use the smaller weight, and fartor scales either weight.
            Fixedpoint.fInt weight = _v == Fixedpoint.fVector3.zero ? STATIC_FORCE_WEIGHT : FORCE_WEIGHT;
            weight *= (Fixedpoint.fInt)fartor;
            ScSoldierAttribute soldierAttr = null;
            bool renotherDir = true;
            for (int i = 0, j = neighborCount; i < j; i++)
            {
                neighbor = mNeighbors[i];
                if (neighbor == null || neighbor == mOwner.Unit)
                    continue;
                soldierAttr = neighbor.SoldierAttribute;
                if(soldierAttr == null)
                continue;
                // Two units repel only while their distance is less than the sum of their first
                // size entries.
                Fixedpoint.fInt radius = mSoldier.UnitData.Sizes[0].Size + soldierAttr.UnitData.Sizes[0].Size;
                Fixedpoint.fInt sqrRadius = radius * radius;
                Fixedpoint.fVector3 app = Fixedpoint.fVector3.zero;
                Fixedpoint.fVector3 pos2 = pos1 - neighbor.CurPos;
                // The push direction is kept horizontal, but the distances below use the full 3D
                // offset.
                pos2.y = (Fixedpoint.fInt)0;
                if(neighbor.UnitType == ScUnitType.SUT_CARRIER)
                {
                    renotherDir = true;
                    Fixedpoint.fInt sqrMr = (pos1 - neighbor.CurPos).sqrMagnitude;
                    Fixedpoint.fVector3 dir = neighbor.CurLeftDir;
                    // After this flip, dir never has a negative dot with the horizontal offset
                    // from the carrier to this unit.
                    if (Fixedpoint.fVector3.Dot(dir, pos2) < (Fixedpoint.fInt)0)
                        dir = (Fixedpoint.fInt)(-1) * dir;
                    // Carrier pushes ignore the size radius and fall off with squared distance:
                    // weight 0.6 at squared distance 9 gives 0.6*15/9 = 1.
                    if (sqrMr == Fixedpoint.fInt.Zero)
                        app = dir * weight * (Fixedpoint.fInt)15;
                    else
                        app = dir * weight * (Fixedpoint.fInt)15 / sqrMr;
                    mCalculatedForce +=  app;
                    continue;
                }
                // Unless forced, a moving unit at the default factor skips any neighbor whose
                // horizontal offset has a non-negative dot with the desired velocity.
                if (!force && (weight != STATIC_FORCE_WEIGHT && Vector3.Dot((Vector3)((-1) * pos2), (Vector3)_v) >= 0f))
                    continue;
                Fixedpoint.fInt mr = (pos1 - neighbor.CurPos).sqrMagnitude;
                // The epsilon check avoids division by zero for overlapping units. For example,
                // sizes 0.5 and 0.5 give sqrRadius 1; a neighbor 0.5 away gives mr 0.25, so weight
                // 0.6 yields a push of 2.4.
                if (mr < sqrRadius && mr > float.Epsilon)
                {
                    app = pos2.normalized * weight / mr;
                    mCalculatedForce += app;
                }
            }
            
            // 如果方向力量與向量相反代表力量不佳需調整
            if (Vector3.Dot((Vector3)mOwner.Unit.CurDir, (Vector3)mCalculatedForce) < 0)
            {
                if (renotherDir)
                {
                    // This is the horizontal perpendicular to the desired direction, or to the
                    // facing when there is none. It is flipped toward the force's side and then
                    // negated, so the result slides sideways instead of opposing CurDir.
                    Fixedpoint.fVector3 adjust = Fixedpoint.fVector3.Cross(v, Fixedpoint.fVector3.up);
                    if (Fixedpoint.fVector3.Dot(adjust, mCalculatedForce) < 0)
                        adjust *= -1;
                    mCalculatedForce = -1 * adjust * mCalculatedForce.magnitude;
                    // This branch clamps and returns on its own, so it skips the clamp at the end.
                    if (mCalculatedForce.sqrMagnitude >= MAX_FORCE * MAX_FORCE)
                        mCalculatedForce = mCalculatedForce.normalized * MAX_FORCE;

                    return;
                }
                else
                    mCalculatedForce = -1 * _v * mCalculatedForce.magnitude;
            }

            // 將力量超出最大值的向量限制於範圍內
            if (mCalculatedForce.sqrMagnitude >= MAX_FORCE * MAX_FORCE)
                mCalculatedForce = mCalculatedForce.normalized * MAX_FORCE;
        }
        #endregion
    }
}
