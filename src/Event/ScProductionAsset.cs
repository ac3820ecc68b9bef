/*
 * Turns flat production table rows into a nested spawn plan and plays that plan back over time.
 * ScDProductionSet groups rows by ProductionId into points and, within a point, by Wave into waves
 * that list unit IDs and counts. ScProductionRun wraps one point with a WaveRun per wave. Each
 * Update spawns at most one unit every Interval seconds, waits the wave's NextWaveTime before
 * moving on, and repeats the point LoopTime times, or forever when LoopTime is 0. Update returns
 * false once the last loop has ended.
 */
using System;
using System.Collections.Generic;
using Bravetec;
using Bravetec.Unit;
using UnityEngine;

namespace Bravetec.Event
{
    public class ScDSProduction : ScData
    {
        /// <summary>
        /// ProductionId and Wave are the grouping keys used by ScDProductionSet, and each row adds
        /// one unit entry to its wave.
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int ProductionId;

        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int Wave;

        [ScTaDataCfg(3, ScParamType.SPT_FLOAT)]
        public float NatureTime;

        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int LoopTime;

        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int UnitID;

        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int UnitNumber;

        [ScTaDataCfg(7, ScParamType.SPT_FLOAT)]
        public float Interval;
    }

    public class ScDProductionSet
    {
        private Dictionary<int, ProductionPoint> mPPoints = new Dictionary<int, ProductionPoint>();

        /// <summary>
        /// Rows may arrive in any order; the first row with a new ProductionId creates its point.
        /// </summary>
        public void RecordPPoint(ScDSProduction source)
        {
            ProductionPoint pp = null;
            if (!mPPoints.TryGetValue(source.ProductionId, out pp))
            {
                pp = new ProductionPoint();
                mPPoints.Add(source.ProductionId, pp);
            }
            pp.Record(source);
        }

        /// <summary>
        /// Null for an id with no recorded rows.
        /// </summary>
        public ProductionPoint GetPoint(int id)
        {
            ProductionPoint pp = null;
            mPPoints.TryGetValue(id, out pp);
            return pp;
        }

        public class ProductionPoint
        {
            public int LoopTime;

            public List<Wave> Waves = new List<Wave>();

            public List<int> WaveIDs = new List<int>();

            /// <summary>
            /// LoopTime here, and the timing fields in Wave, take the value of the last row
            /// recorded, so rows of one point or wave should agree. Waves keep first-seen order,
            /// not wave-number order: rows for wave 2 followed by wave 1 make Waves[0] wave 2.
            /// </summary>
            public void Record(ScDSProduction source)
            {
                LoopTime = source.LoopTime;
                int ind = WaveIDs.IndexOf(source.Wave);
                Wave _wave = null;
                if (ind < 0)
                {
                    _wave = new Wave();
                    Waves.Add(_wave);
                    WaveIDs.Add(source.Wave);
                }
                else
                {
                    _wave = Waves[ind];
                }
                _wave.Record(source);
            }
        }

        public class Wave
        {
            public float NextWaveTime;
            public float Interval;
            public List<WaveUnit> Units = new List<WaveUnit>();

            private List<int> mUnitIDs = null;
            /// <summary>
            /// Expands Units into one entry per unit to spawn, e.g. (5 x2, 9 x1) gives [5, 5, 9].
            /// The list is built on first read, so rows recorded afterwards are not reflected.
            /// </summary>
            public List<int> UnitIDs
            {
                get
                {
                    if (mUnitIDs == null)
                    {
                        mUnitIDs = new List<int>();
                        int num;
                        int id = 0;
                        for (int i = 0, imax = Units.Count; i < imax; i++)
                        {
                            num = Units[i].UnitNumber;
                            id = Units[i].UnitID;
                            for (int j = 0; j < num; j++)
                            {
                                mUnitIDs.Add(id);
                            }
                        }
                    }
                    return mUnitIDs;
                }
            }

            /// <summary>
            /// Each row appends a new unit entry even when the same UnitID already exists in this
            /// wave.
            /// </summary>
            public void Record(ScDSProduction source)
            {
                NextWaveTime = source.NatureTime;
                Interval = source.Interval;
                Units.Add(new WaveUnit(source.UnitID, source.UnitNumber));
            }
        }

        public class WaveUnit
        {
            public int UnitID;
            public int UnitNumber;

            public WaveUnit(int id, int num)
            {
                UnitID = id;
                UnitNumber = num;
            }
        }
    }

    //每次生产即为一次运行实例
    public class ScProductionRun
    {
        private ScDProductionSet.ProductionPoint mPoint = null;
        private List<WaveRun> mWaves = new List<WaveRun>();
        /// <summary>
        /// Completed passes through all waves, compared against the point's LoopTime.
        /// </summary>
        private int mCurLoopTime = 0;
        private bool mOneTimeDone = false;

        private float mCurNWaveTime = 0;
        private int mCurWaveIndex = 0;
        private WaveRun mCurWave = null;
        private string mTag = string.Empty;
        public ScProductionRun(ScDProductionSet.ProductionPoint point, ScUnitMgr mgr, Vector3 pos, Vector3 dir, int teamid,string tag,bool guideTarget = false)
        {
            mTag = tag;
            mPoint = point;
            for (int i = 0, imax = point.Waves.Count; i < imax; i++)
            {
                mWaves.Add(new WaveRun(point.Waves[i], mgr,pos,dir,teamid,mTag, guideTarget));
            }
        }

        /// <summary>
        /// Restarts the loop count and every wave; calling it before the first Update makes each
        /// wave's first unit appear without delay.
        /// </summary>
        public void Reset()
        {
            mCurLoopTime = 0;
            mOneTimeDone = false;
            ResetPoint();
        }

        private void ResetPoint()
        {
            mCurNWaveTime = 0;
            mCurWaveIndex = 0;
            mCurWave = null;
            mOneTimeDone = false;
            for (int i = 0, imax = mWaves.Count; i < imax; i++)
            {
                mWaves[i].Reset();
            }
        }

        /// <summary>
        /// Returns true while work remains. Example with LoopTime 2: the first pass ends with
        /// mCurLoopTime 1, so the point resets and runs again; the second pass ends at 2, which is
        /// not below 2, so false is returned.
        /// </summary>
        public bool Update(float _dt)
        {
            if(mCurWave != null && mOneTimeDone)
            {
                if (WaitNextWave(_dt, mCurWave))
                {
                    return true;
                }
                mOneTimeDone = false;
            }

            if (UpdatePoint(_dt))
                return true;
            else
            {
                mOneTimeDone = true;
                mCurLoopTime++;
                //loopTime为0时，表示无限循环
                if (mCurLoopTime < mPoint.LoopTime || mPoint.LoopTime == 0)
                {
                    ResetPoint();
                    return true;
                }
                else
                    return false;
            }
        }

        //更新运行点
        private bool UpdatePoint(float _dt)
        {
            // Each call first picks a wave if none is current, then lets that wave spawn or count
            // its interval. Once the wave has no units left, time accumulates toward its
            // NextWaveTime, and only then does the next wave start, so even the last wave's gap is
            // waited out before a pass ends.
            if (mCurWave == null)
            {
                if (!NextWave())
                {
                    return false;
                }
            }

            if (mCurWave.Update(_dt))
            {
                return true;
            }
            else if (WaitNextWave(_dt, mCurWave))
                return true;
            else
            {
                // Clears the wait timer so the next wave's gap starts from zero.
                mCurNWaveTime = 0;
                if (NextWave())
                {
                    return true;
                }
                else
                    return false;
            }
        }

        private bool NextWave()
        {
            // Past the last wave this returns false and leaves mCurWave on the final wave.
            if (mCurWaveIndex < 0 || mCurWaveIndex >= mWaves.Count)
            {
                return false;
            }
            mCurWave = mWaves[mCurWaveIndex];
            mCurWaveIndex++;
            return true;
        }

        //等待
        private bool WaitNextWave(float _dt, WaveRun run)
        {
            mCurNWaveTime += _dt;
            // The gap is reached once accumulated time equals or exceeds NextWaveTime; e.g. with
            // NextWaveTime 3 and 1-second steps, the third call returns false.
            if (run.NextWaveTime <= mCurNWaveTime)
            {
                return false;
            }
            return true;
        }

        public class WaveRun
        {
            private Vector3 mPos;
            private Vector3 mDir;
            private int mTeamID;
            private ScDProductionSet.Wave mWave = null;
            /// <summary>
            /// -1 means spawn immediately; Reset sets it, but a new WaveRun starts at 0 and so
            /// waits a full Interval before its first unit.
            /// </summary>
            private float mCurIntervalTime = 0;
            private int mCurIndex = 0;
            private ScUnitMgr mMgr = null;
            private string mTag = string.Empty;
            private bool mGuideTarget = false;
            public WaveRun(ScDProductionSet.Wave wave,ScUnitMgr mgr,Vector3 pos, Vector3 dir, int teamid,string tag, bool guideTarget = false)
            {
                mTag = tag;
                mWave = wave;
                mPos = pos;
                mDir = dir;
                mMgr = mgr;
                mGuideTarget = guideTarget;
                mTeamID = teamid;
            }

            public float NextWaveTime
            {
                get { return mWave.NextWaveTime; }
            }

            public void Reset()
            {
                mCurIntervalTime = -1;
                mCurIndex = 0;
            }

            public bool Update(float _dt)
            {
                // While an interval runs, spawning is skipped; on the call where it elapses, the
                // next unit spawns in the same call and the interval restarts at 0.
                if (mCurIntervalTime >= 0)
                {
                    if (UpdateInterval(_dt))
                    {
                        return true;
                    }
                }

                // With no unit left this returns false, and the run moves on to the wave's wait.
                if (CreateUnit())
                {
                    mCurIntervalTime = 0;
                    return true;
                }
                else
                    return false;
            }

            private bool UpdateInterval(float _dt)
            {
                mCurIntervalTime += _dt;
                // Example: Interval 0.5 with 0.2-second frames keeps waiting at 0.2 and 0.4, then
                // lets the next unit spawn at 0.6.
                if (mWave.Interval <= mCurIntervalTime)
                {
                    return false;
                }
                return true;
            }

            private bool CreateUnit()
            {
                // mCurIndex walks the expanded UnitIDs list, one spawn per call.
                if (mCurIndex < 0 || mCurIndex >= mWave.UnitIDs.Count)
                    return false;
                int uid = mWave.UnitIDs[mCurIndex];
                // Every unit of a run shares the run's position, direction, team, tag and guide
                // flag, and is activated right after it is generated.
                var unit = mMgr.CreateUnitParam().UnitData(uid).Pos(mPos).Dir(mDir).Teamid(mTeamID).Tag(mTag).GuideTarget(mGuideTarget).GenerateUnit();
                unit.Active();
                mCurIndex++;
                return true;
            }
        }
    }
}
