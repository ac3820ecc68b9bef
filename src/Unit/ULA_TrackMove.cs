/*
 * Moves a soldier along the level track that best matches its position and facing; the track is
 * chosen in OnEnable and followed from Update. Each tick, movement is held back by a wait after a
 * hit (modes 1 and 3) or by the fire line coming within WaitDis (modes 2 and 3). It is also held
 * back while the unit has an enemy target or the soldier is not in its normal state. Otherwise, an
 * idle soldier is sent along the track unless it has already reached the end of it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

using Bravetec;
using Bravetec.Unit;
using Bravetec.QuadSpace;
using Fixedpoint;

namespace Bravetec.Unit
{
    /// <summary>
    /// A track's waypoints and total distance, passed together to Move2Track. GetTrackSqrDis needs
    /// at least one waypoint.
    /// </summary>
    public class ScTrackPath
    {
        public List<Vector3> Path;
        public float TotalDis;
    }

    //  轨迹追踪
    public class ULA_TrackMove_Data : ScLogicAIData
    {
        //  模式.0.轨迹移动  1.轨迹移动,碰撞退出  2.一定距离内受威胁,离开  3.一定距离内受威胁,离开,碰撞退出
        public int Mode;
        //  受击暂停时间.或火力线距离
        public float WaitTime;
        public float WaitDis;
        //  离开后是否继续移动
        public int ContinuousMove;

        public override void Parse(string param)
        {
            base.Parse(param);

            string[] _all = param.Split(';');
            if (_all.Length == 0)
                return;

            // Fields are positional in the order Mode;WaitTime;ContinuousMove;WaitDis, which
            // differs from the declaration order. "3;1.5;1;8" gives mode 3, a 1.5 s wait,
            // continuous move 1 and distance 8. Missing fields stay 0.
            for (int i = 0, max = _all.Length; i < max; ++i)
            {
                switch (i)
                { 
                    case 0:
                        Mode = int.Parse(_all[i]);
                        break;
                    case 1:
                        WaitTime = float.Parse(_all[i], CultureInfo.InvariantCulture);
                        break;
                    case 2:
                        ContinuousMove = int.Parse(_all[i]);
                        break;
                    case 3:
                        WaitDis = float.Parse(_all[i], CultureInfo.InvariantCulture);
                        break;
                }
            }
        }
    }

    //  轨迹追踪
    public class ULA_TrackMove : ScAI
    {
        //  当前需要使用的轨迹.
        private ScTrackPath mPath;

        //  逻辑
        private ScULogic mLogic = null;
        //  获取逻辑
        public ScULogic Logic { get { if (mLogic == null) mLogic = mAIer.Entity as ScULogic; return mLogic; } }

        //  等待计数器
        private float mNeedWaitTime = 0f;

        //  ai数据
        private ULA_TrackMove_Data mMoveData = null;

        public ULA_TrackMove_Data MoveData{
            get
            {
                if (mMoveData == null)
                {
                    mMoveData = mAIData as ULA_TrackMove_Data;
                }

                return mMoveData;
            }
        }
        //  士兵属性
        private ScSoldierAttribute mSoldierAtt = null;
        public ScSoldierAttribute Soldier
        {
            get
            {
                if (mSoldierAtt == null)
                {
                    mSoldierAtt = Logic.BindUnit.SoldierAttribute;
                }

                return mSoldierAtt;
            }
        }

        public ULA_TrackMove(ScAIer _aier, ScAIBase data)
            : base(_aier, data)
        {
        }


        private float GetTrackSqrDis(ScTrackPath path)
        {
            //  获取目标所在影子.
            int _pi = 0;
            // Finds the first waypoint ahead of the unit relative to its facing; index 0 means none
            // is ahead or the very first one is, so the distance to the first point is used.
            for (int i = 0, imax = path.Path.Count; i < imax; ++i)
            {
                if (Vector3.Dot(path.Path[i] - Logic.BindUnit.CurPos, Logic.BindUnit.CurDir) > 0f)
                {
                    _pi = i;
                    break;
                }
            }

            if (_pi == 0)
            {
                return Vector3.SqrMagnitude(path.Path[_pi] - Logic.BindUnit.CurPos);
            }
            else
            {
                //  方向一致
                if (Vector3.Dot(path.Path[_pi] - path.Path[_pi - 1], Logic.BindUnit.CurDir) < 0f)
                    return float.MaxValue;

                // Reached only when the segment from waypoint _pi-1 to _pi does not run against
                // the facing. Otherwise float.MaxValue rules the track out, unless every track
                // scores that.
                Vector3 _p = path.Path[_pi - 1] - Logic.BindUnit.CurPos;
                Vector3 _p2 = path.Path[_pi] - path.Path[_pi - 1];

                // Removes the part of the unit-to-segment-start offset along the segment, giving the
                // squared distance from the unit to its shadow on the segment.
                _p = _p - Vector3.Project(_p, _p2.normalized);

                return _p.sqrMagnitude;
            }
        }

        private void SelectNearestTrack()
        {
            // -1 means no track has been scored yet. Scores are squared distances, so the first
            // track is always taken, and later ones replace it only when strictly closer, leaving
            // ties with the earlier track. With no tracks, mPath keeps its previous value (null on
            // first enable), and Update then does nothing.
            float _od = -1f;
            for (int i = 0, imax = Logic.Mgr.GetRoot().LevelData.TarckPaths.Count; i < imax; ++i)
            {
                if (_od < 0f)
                {
                    mPath = Logic.Mgr.GetRoot().LevelData.TarckPaths[i];
                    _od = GetTrackSqrDis(mPath);
                }
                else
                {
                    float _pd = GetTrackSqrDis(Logic.Mgr.GetRoot().LevelData.TarckPaths[i]);
                    if (_pd < _od)
                    {
                        _od = _pd;
                        mPath = Logic.Mgr.GetRoot().LevelData.TarckPaths[i];
                    }
                }
            }
        }

        private void OnHitCallback(ScUnit originator, ScHitInfo hitinfo)
        {
            // Registered only for modes 1 and 3. A hit stops the soldier and restarts the wait
            // timer from 0, which UpdateWait then counts.
            Soldier.StopMove();
            mNeedWaitTime = 0f;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            SelectNearestTrack();
            // -1 means not waiting, so movement is not delayed right after enabling.
            mNeedWaitTime = -1f;

            if (MoveData != null)
            {
                if (MoveData.Mode == 1 || MoveData.Mode == 3)
                {
                    Logic.BindUnit.OnHitHandle += OnHitCallback;
                }
            }
        }

        private bool UpdateWait(float _dt)
        {
            if (MoveData == null)
                return false;

            // Counts up from the hit until WaitTime, blocking movement meanwhile. With WaitTime 2
            // and ticks of 0.5, it blocks three ticks, releases on the fourth and resets to -1.
            if (mNeedWaitTime < 0f)
                return false;

            mNeedWaitTime += _dt;

            if (mNeedWaitTime >= MoveData.WaitTime)
            {
                mNeedWaitTime = -1f;
                return false;
            }

            return true;
        }

        private bool UpdateFireLine(float _dt)
        {
            if (MoveData == null)
                return false;

            // Only modes above 1, that is modes 2 and 3, watch the fire line.
            if (MoveData.Mode <= 1)
                return false;

            //  获取火力线
            float _dis = ((ScUnitMgr)Logic.BindUnit.Mgr).GetFireLineDis(Logic.BindUnit.CurPos, 0);

            // A fire line at WaitDis or farther allows movement. A nearer one, such as 5 against
            // 8, stops the soldier on each tick.
            if (_dis >= MoveData.WaitDis)
                return false;

            //  暂停移动.
            Soldier.StopMove();

            return true;
        }

        public override void Update(float _dt)
        {
            if (Logic.BindUnit == null)
                return;

            // Without a selected track, this AI stays idle.
            if (mPath == null)
                return;

            //  等待受击状态
            if (UpdateWait(_dt))
                return;

            //  火力线超出警戒范围.
            if (UpdateFireLine(_dt))
                return;
            
            //  战斗状态
            if (Logic.BindUnit.UnitAttribute.EnemyTarget != null)
                return;

            // While the unit has an enemy target or the soldier is not in its normal state, this
            // AI issues no move orders.
            if (Soldier == null || !Soldier.NormalState)
                return;

            if (!Soldier.Mover.isMoving)
            {
                // An idle soldier already on this same waypoint list (compared by reference) that
                // has reached its end stays put. In every other idle case, the track move is
                // issued again.
                if (Soldier.Mover.CurPathTarget.Type == ScUnitMove.MTarget.MTargetType.MTT_TRACK 
                    && Soldier.Mover.CurPathTarget.Waypoints == mPath.Path)
                {
                    //	  到达序列点
                    if (Soldier.Mover.IsReachEnd)
                        return;
                }

                Soldier.Mover.Move2Track(mPath.Path, mPath.TotalDis);
            }
        }
    }
}
