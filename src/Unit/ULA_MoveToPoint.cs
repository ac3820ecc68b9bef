/*
 * Moves a soldier along its team's path groups in order, starting from a target picked from level
 * data and advancing one group index on each arrival. Parameters come from a ';' string parsed by
 * ULA_MoveToPoint_Data. Movement pauses while the unit has an enemy target, during a wait started
 * by a hit in safe modes, and near the fire line in fire-line modes. Level data supplies targets
 * and group counts for the team number mod 10 and the unit's tag.
 */
using UnityEngine;
using System;
using System.Globalization;
using Fixedpoint;
using Bravetec.Level;
using Bravetec.QuadSpace;

namespace Bravetec.Unit
{
    public class ULA_MoveToPoint_Data : ScLogicAIData
    {
        public int Mode;
        public float WaitTime;
        public float WaitDis;
        public int ContinuousMove;

        public override void Parse(string param)
        {
            base.Parse(param);

            // Fields are positional, Mode;WaitTime;ContinuousMove;WaitDis;buffID, so
            // "3;1.5;1;4;20" gives Mode 3, WaitTime 1.5, ContinuousMove 1, WaitDis 4 and buffID
            // 20; missing trailing fields keep their defaults.
            string[] _params = param.Split(';');
            if (_params.Length <= 0) return;

            for (int i = 0, c = _params.Length; i < c; ++i)
            {
                switch (i)
                {
                    case 0:
                        Mode = int.Parse(_params[i]);
                        break;
                    case 1:
                        // InvariantCulture makes '.' the decimal separator whatever the device
                        // locale.
                        WaitTime = float.Parse(_params[i], CultureInfo.InvariantCulture);
                        break;
                    case 2:
                        ContinuousMove = int.Parse(_params[i]);
                        break;
                    case 3:
                        WaitDis = float.Parse(_params[i], CultureInfo.InvariantCulture);
                        break;
                    case 4:
                        buffID = int.Parse(_params[i]);
                        break;
                    default:
                        break;
                }
            }
        }


        public int buffID = -1;
    }

    public class ULA_MoveToPoint : ScAI
    {
        /// <summary>
        /// Values 1 and 3 listen for hits and wait after one; values 2 and 3 stop near the fire
        /// line.
        /// </summary>
        public enum MPMode
        {
            MPM_Normal,
            MPM_Safe,
            MPM_FireLine,
            MPM_Safe_FireLine,
        }

        private fVector3 LastTargetPos;

        /// <summary>
        /// Invoked on each arrival at a path target, but only when ContinuousMove is nonzero.
        /// </summary>
        public Action MoveToPointCallBack = null;


        public ScULogic Logic
        {
            get
            {
                if (mLogic == null) mLogic = mAIer.Entity as ScULogic;
                return mLogic;
            }
        }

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

        public ULA_MoveToPoint_Data MoveData
        {
            get
            {
                if (mMoveData == null)
                {
                    mMoveData = mAIData as ULA_MoveToPoint_Data;
                }
                return mMoveData;
            }
        }

        /// <summary>
        /// Holds the team after GetPVPTeam mapping; the lookup runs again whenever the unit's
        /// TeamID differs from the stored value.
        /// </summary>
        private int _teamID
        {
            get
            {
                if (mTeamID != Logic.BindUnit.UnitAttribute.TeamID)
                {
                    mTeamID = Logic.BindUnit.UnitAttribute.TeamID;
                    mTeamID = Logic.Mgr.GetRoot().GetBattle().GetPVPTeam(mTeamID);
                }
                return mTeamID;
            }
        }

        private ScULogic mLogic = null;
        private ScSoldierAttribute mSoldierAtt = null;
        private ULA_MoveToPoint_Data mMoveData = null;
        private int mTeamID = -1;
        /// <summary>
        /// Negative means no wait is running; 0 or more is the time waited since the last hit.
        /// </summary>
        private float mNeedWaitTime = 0f;
        /// <summary>
        /// -1 until the first arrival, then the group count read once.
        /// </summary>
        private int mPathcount = -1;
        private int mGroupCount = -1;

        public ULA_MoveToPoint(ScAIer _aier, ScAIBase data)
            : base(_aier, data)
        {
        }

        /// <summary>
        /// A hit either creates buffID's buff, when one is set and MoveSpeedDamp.EqualSource()
        /// holds, or stops the soldier; both start the wait timer.
        /// </summary>
        private void OnHitCallback(ScUnit originator, ScHitInfo hitinfo)
        {
            if (MoveData.buffID > 0 && Logic.BindUnit.UnitAttribute.MoveSpeedDamp.EqualSource())
            {
                Logic.BindUnit.Mgr.GetRoot().SkillMgr.CreateBuff(MoveData.buffID, Logic.BindUnit, 0, 0);
            }
            else
            {
                Soldier.StopMove();
            }
            mNeedWaitTime = 0;
        }
        protected override void OnEnable()
        {
            base.OnEnable();
            mNeedWaitTime = -1;
            if (MoveData != null)
            {
                if (MoveData.Mode == (int)MPMode.MPM_Safe || MoveData.Mode == (int)MPMode.MPM_Safe_FireLine)
                {
                    Logic.BindUnit.OnHitHandle += OnHitCallback;
                }
            }

        }


        /// <summary>
        /// Returns true while a wait blocks movement: with WaitTime 1.5 and no buff, movement stays
        /// blocked for 1.5 seconds of updates after a hit, while with buffID set the timer runs but
        /// never blocks.
        /// </summary>
        private bool UpdateWait(float _dt)
        {
            if (MoveData == null) return false;
            if (mNeedWaitTime < 0) return false;
            mNeedWaitTime += _dt;
            if (mNeedWaitTime >= MoveData.WaitTime)
            {
                mNeedWaitTime = -1;
                return false;
            }
            else if (MoveData.buffID > 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Only modes 2 and 3 reach the check, which stops the soldier and returns true while the
        /// fire-line distance from ScUnitMgr is under WaitDis.
        /// </summary>
        private bool UpdateFireLine(float _dt)
        {
            if (MoveData == null) return false;
            if (MoveData.Mode <= (int)MPMode.MPM_Safe) return false;
            float _dis = (Logic.BindUnit.Mgr as ScUnitMgr).GetFireLineDis((Vector3)Logic.BindUnit.CurPos);
            if (_dis >= MoveData.WaitDis)
                return false;
            Soldier.StopMove();
            return true;
        }

        public int GroupCount
        {
            get
            {
                if (mGroupCount < 0)
                {
                    mGroupCount = Logic.Mgr.GetRoot().LevelData.GetGroupCount(_teamID % 10, Logic.BindUnit.Tag);
                }
                return mGroupCount;
            }
        }

        public override void Update(float _dt)
        {
            if (Logic.BindUnit == null) return;
            // Path movement yields whenever the unit has an enemy target, is waiting, or is held
            // at the fire line.
            if (Logic.BindUnit.UnitAttribute.EnemyTarget != null) return;
            if (UpdateWait(_dt)) return;
            if (UpdateFireLine(_dt)) return;

            if (Soldier == null || !Soldier.NormalState)
                return;

            // TargetPath below 0 means no path target yet, so one is picked and the current
            // position becomes the leg's start.
            if (Soldier.TargetPath < 0)
            {
                SetTargetPosition(_teamID, (Vector3)Logic.BindUnit.CurPos, Logic.BindUnit.Tag);
                Soldier.Move2Point(Soldier.TargetPathPosition);
                LastTargetPos = Logic.BindUnit.CurPos;
            }
            else if (Soldier.TargetPath < GroupCount)
            {
                bool _iIsSingle = true;
                if (MoveData != null)
                {
                    _iIsSingle = (MoveData.ContinuousMove == 0);
                }
                // A quarter of the squared leg length, which is the squared distance from the
                // leg's midpoint to either end.
                fInt _lastMDis = ((LastTargetPos - Soldier.TargetPathPosition) * (fInt)0.5f).sqrMagnitude;
                fInt _curDis = (Logic.BindUnit.CurPos - Soldier.TargetPathPosition).sqrMagnitude;
                // Skips all checks while the unit is still more than halfway from the target and
                // farther than sqrt 5 from the leg start. Leg (0,0,0) to (10,0,0) gives 25: at
                // x=4, 36 >= 25 and 16 > 5, so it returns; at x=6, 16 < 25, so it goes on.
                if (_lastMDis != (fInt)0 && _curDis >= _lastMDis && (LastTargetPos - Logic.BindUnit.CurPos).sqrMagnitude > (fInt)5)
                {
                    return;
                }
                // Arrival needs the mover heading to this exact point; single mode also accepts a
                // squared distance of 5 or less, or reaching the path end past the midpoint, while
                // continuous mode waits for the mover to reach the end.
                if (Soldier.Mover.CurPathTarget.Type == ScUnitMove.MTarget.MTargetType.MTT_POINT && Soldier.Mover.CurPathTarget.TargetPosition == Soldier.TargetPathPosition &&
                   (_iIsSingle ? (Logic.BindUnit.CurPos - Soldier.TargetPathPosition).sqrMagnitude <= (fInt)5 || (_curDis < _lastMDis && Soldier.Mover.IsReachEnd) : Soldier.Mover.IsReachEnd))
                {
                    if (!_iIsSingle)
                    {
                        if (MoveToPointCallBack != null) MoveToPointCallBack();
                    }
                    LastTargetPos = Soldier.TargetPathPosition;
                    if (mPathcount < 0)
                        mPathcount = GroupCount;
                    // Once the last group index is reached, TargetPath stops advancing.
                    int _iNextTarget = Soldier.TargetPath + 1;
                    if (_iNextTarget < mPathcount)
                    {
                        Soldier.TargetPath = _iNextTarget;
                        // The next point is the nearest target in the next group, picked with the
                        // root's Random and the unit's tag.
                        ScPathData _path = Logic.Mgr.GetRoot().LevelData.GetNearestPathTarget(_teamID % 10, _iNextTarget, Logic.Mgr.GetRoot().Random, Logic.BindUnit.Tag);
                        Soldier.TargetPathPosition = (fVector3)_path.worldPosition;
                        Soldier.Move2Point(Soldier.TargetPathPosition);
                    }
                }
                else
                {
                    // Not arrived: the move is reissued only if the mover is idle or aimed
                    // elsewhere, so a running move is not restarted each frame.
                    if (!Soldier.Mover.isMoving || Soldier.Mover.CurPathTarget.TargetPosition != Soldier.TargetPathPosition)
                        Soldier.Move2Point(Soldier.TargetPathPosition);
                }
            }
            else if (!Soldier.Mover.isMoving)
            {
                // Past the last group index, movement toward the stored target restarts only when
                // the mover stops.
                Soldier.Move2Point(Soldier.TargetPathPosition);
            }

        }

        private void SetTargetPosition(int team, Vector3 pos, string tag = "")
        {
            if (Logic.Mgr.GetRoot().LevelData == null) return;

            int _iTarget = -1;
            ScPathData _path = null;
            // Carriers go to the team's last path target; other units go to the target nearest
            // pos.
            if (Logic.BindUnit.UnitType == ScUnitType.SUT_CARRIER)
            {
                _path = Logic.Mgr.GetRoot().LevelData.GetLastPathTarget(team % 10, tag, out _iTarget);
                if (_path != null)
                {
                    Soldier.TargetPath = _iTarget;
                    Soldier.TargetPathPosition = (fVector3)_path.worldPosition;
                }
                else
                {
                    Soldier.TargetPathPosition = Logic.BindUnit.CurPos;
                }
            }
            else
            {
                _path = Logic.Mgr.GetRoot().LevelData.GetNearestPathTarget(team % 10, pos, tag, out _iTarget, Logic.Mgr.GetRoot().Random);
                if (_path != null)
                {
                    Soldier.TargetPath = _iTarget;
                    Soldier.TargetPathPosition = (fVector3)_path.worldPosition;
                }
                else
                {
                    // Without a path the unit targets its own position and TargetPath is left
                    // unchanged, so when Update calls this with no target the lookup repeats next
                    // frame.
                    Soldier.TargetPathPosition = Logic.BindUnit.CurPos;
                }
            }
        }
    }
}
