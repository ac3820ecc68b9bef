/*
 * Owns one simulation instance. The constructor builds each manager type in ScDefineMgrTypes by
 * reflection, registers it by type, initializes it against this root and keeps the ones that want
 * ticks. Initialize calls Start on each registered manager. Each Update handles inbound messages,
 * runs the update and late-update passes, flushes outbound messages and clears per-tick message
 * state. Managers reach each other through GetMgr or the cached properties, and they share the
 * seeded ScRandom, tables, space list and pathfinding data held here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Bravetec.Skill;
using Bravetec.Unit;
using Bravetec.Timer;
using Bravetec.Event;
using Pathfinding;
using Bravetec.QuadSpace;
using Bravetec.Util;
using Bravetec.Battle;
using Fixedpoint;

namespace Bravetec
{
    public class ScDefineMgrTypes
    {
        /// <summary>
        /// Creation order of the managers: the constructor builds and initializes them in this
        /// order, so an Initialize can only find managers listed before its own type; each type
        /// must appear once, since Dictionary.Add throws on a repeat.
        /// </summary>
        public static Type[] MgrTypes = new Type[] {
            typeof(ScRecordMgr),
			typeof(ScEventMgr),
            typeof(ScSkillMgr),
            typeof(ScUnitMgr),
            typeof(ScULogicMgr),
            typeof(ScBattle),
            typeof(ScTimerMgr),
            typeof(ScCollectorMgr)
        };
    }

    public class ScRoot
    {
        private Dictionary<Type, IScRootRegister> mRegister = new Dictionary<Type, IScRootRegister>();

        /// <summary>
        /// Subset of the registered managers whose EnableRootUpdate returned true at construction,
        /// kept in MgrTypes order; only these get RUpdate, RLateUpdate and ClearMsg calls.
        /// </summary>
        private List<IScRootRegister> mNeedUpdates = new List<IScRootRegister>();
        public int[] InitActiveEventUIDs = null;

        private ScCollDatCenter mSc2CsCollecter = new ScCollDatCenter();
        private ScCollDatCenter mCs2ScCollecter = new ScCollDatCenter();

        public ScCollDatCenter Sc2Cs { get { return mSc2CsCollecter; } }
        public ScCollDatCenter Cs2Sc { get { return mCs2ScCollecter; } }

        private IScMsgDispose mSc2CsDisposer = null;
        private ScDisDaCenter mCs2scDisposer = new ScDisDaCenter();
        public ScDisDaCenter Cs2ScDis { get { return mCs2scDisposer; } }

        public Bravetec.Event.ScEventDataset EventDataset;

        public bool GamePaused = false;
        public bool IgnoreHurt = false;
        public bool IgnoreWeaponRandom = false;
        public bool IgnoreWeaponDis = false;

        private ScTableMgr mTableMgr = null;
        public ScTableMgr TableMgr
        {
            get
            {
                return mTableMgr;
            }
        }

        public ScRandom Random = null;

        #region each mgr define
        private ScSkillMgr mSkillMgr = null;
        private ScUnitMgr mUnitMgr = null;
        private ScBattle mBattle = null;
        private ScTimerMgr mTimerMgr = null;
        private ScRecordMgr mRecordMgr = null;
        private ScULogicMgr mULogicMgr = null;

        private NNConstraint mGVPnnc = new NNConstraint();
        #endregion

        ScSpaceList mSpaceList = null;
        public ScSpaceList SpaceList
        {
            get
            {
                return mSpaceList;
            }
        }

        public ScRoot(IScMsgDispose sc2cs_dispose, ScTableMgr tableMgr,
            float x = 0, float y = 0, float width = 200, float length = 50)
        {
            IgnoreHurt = false;
            // Fixed seed 1, so every root starts the same random sequence.
            Random = new ScRandom(1);
            mSc2CsDisposer = sc2cs_dispose;
            mTableMgr = tableMgr;

            IScRootRegister irr = null;
            mSpaceList = new ScSpaceList(10, x, y, width, length);

            for (int i = 0; i < ScDefineMgrTypes.MgrTypes.Length; i++)
            {
                // Each listed type needs a public parameterless constructor and must implement
                // IScRootRegister; otherwise the as-cast yields null and the Initialize call below
                // throws.
                irr = Activator.CreateInstance(ScDefineMgrTypes.MgrTypes[i]) as IScRootRegister;
                mRegister.Add(ScDefineMgrTypes.MgrTypes[i], irr);

                irr.Initialize(this);
                if (irr.EnableRootUpdate())
                {
                    mNeedUpdates.Add(irr);
                }
            }
        }

        /// <summary>
        /// Clears each manager, then nulls the register, update list, collectors, disposers,
        /// tables, space list and random source; this class creates those only in its constructor.
        /// </summary>
        public void Restart()
        {
            IScRootRegister irr = null;
            for (int i = 0; i < ScDefineMgrTypes.MgrTypes.Length; i++)
            {
                Type t = ScDefineMgrTypes.MgrTypes[i];
                mRegister.TryGetValue(t, out irr);
                if (irr != null)
                {
                    irr.Clear();
                }
            }

            mSpaceList.Clear();
            mSc2CsDisposer = null;
            mCs2scDisposer = null;

            mSc2CsCollecter.Destroy();
            mSc2CsCollecter = null;
            mCs2ScCollecter.Destroy();
            mCs2ScCollecter = null;

            mRegister.Clear();
            mRegister = null;

            mNeedUpdates.Clear();
            mNeedUpdates = null;
            mTableMgr = null;

            mSpaceList = null;
            InitActiveEventUIDs = null;
            EventDataset = null;
            Astar = null;
            LevelData = null;
            Bravetec.Util.PoolType.ClearAllPool();
            Random = null;
        }

        /// <summary>
        /// Looks up by exact type T; for an unregistered class type it returns null rather than
        /// throwing.
        /// </summary>
        public T GetMgr<T>() where T : IScRootRegister
        {
            IScRootRegister irr = null;
            mRegister.TryGetValue(typeof(T), out irr);
            return (T)irr;
        }

        public math.sqt.Extensions.mod.pathfinding.NiceAstarPath Astar;

        public Bravetec.Level.ScLevelData LevelData;

        public void Initialize()
        {
            Start();
        }

        private void Start()
        {
            // Walks the dictionary rather than MgrTypes, so the Start order is the dictionary's
            // enumeration order; every registered manager gets Start, not only the updating ones.
            foreach (IScRootRegister irr in mRegister.Values)
            {
                irr.Start();
            }
        }

        public float deltaTime;
        /// <summary>
        /// deltaTime holds the step only while this runs and is reset to 0 at the end, so code that
        /// reads it outside a tick sees 0.
        /// </summary>
        public void Update(float _dt)
        {
            // A paused root skips the whole tick, including message handling, so collected inbound
            // messages stay until it resumes.
            if (GamePaused) return;
            this.deltaTime = _dt;

            if (SpaceList != null)
            {
                SpaceList.UpdateBarrierSpace();
                SpaceList.UpdateShieldSpace();
                SpaceList.UpdateTeamSpace();
            }

			// Inbound messages are handled before any manager update, so commands collected since
			// the last tick take effect in this one; clearing right after keeps them from being
			// handled twice.
			mCs2scDisposer.DisposeMsg(mCs2ScCollecter.Steam);
            mCs2ScCollecter.ClearCollect();

            for (int i = 0; i < mNeedUpdates.Count; i++)
            {
                mNeedUpdates[i].RUpdate(this.deltaTime);
            }

            // 如 LateUpdate 效果在逻辑执行顺序上处于靠后位置，只需要各 IScRootRegister 的最后一个执行。
            for (int i = 0; i < mNeedUpdates.Count; i++)
            {
                mNeedUpdates[i].RLateUpdate(this.deltaTime);
            }

			// Outbound messages are flushed only after both passes, so everything posted during
			// this tick goes out together; without a disposer they are just cleared.
			if (mSc2CsDisposer != null)
				mSc2CsDisposer.DisposeMsg(mSc2CsCollecter.Steam);

            mSc2CsCollecter.ClearCollect();

            for (int i = 0; i < mNeedUpdates.Count; i++)
            {
                mNeedUpdates[i].ClearMsg();
            }
            this.deltaTime = 0;
        }

        /// <summary>
        /// Caches the first GetMgr result; UnitMgr, Battle, TimerMgr, RecordMgr and ULogicMgr use
        /// the same lazy pattern, and the Get* methods return these properties.
        /// </summary>
        public ScSkillMgr SkillMgr
        {
            get
            {
                if (mSkillMgr == null)
                {
                    mSkillMgr = this.GetMgr<ScSkillMgr>();
                }
                return mSkillMgr;
            }
        }

        public ScUnitMgr UnitMgr
        {
            get
            {
                if (mUnitMgr == null)
                {
                    mUnitMgr = this.GetMgr<ScUnitMgr>();
                }
                return mUnitMgr;
            }
        }

        public ScUnitMgr GetUnitMgr()
        {
            return UnitMgr;
        }

        public ScBattle Battle
        {
            get
            {
                if (mBattle == null)
                {
                    mBattle = this.GetMgr<ScBattle>();
                }
                return mBattle;
            }
        }

        public ScBattle GetBattle()
        {
            return this.Battle;
        }

        public ScTimerMgr TimerMgr
        {
            get
            {
                if (mTimerMgr == null)
                {
                    mTimerMgr = this.GetMgr<ScTimerMgr>();
                }
                return mTimerMgr;
            }
        }

        public ScTimerMgr GetTimerMgr()
        {
            return TimerMgr;
        }

        public ScRecordMgr RecordMgr
        {
            get
            {
                if (mRecordMgr == null)
                {
                    mRecordMgr = this.GetMgr<ScRecordMgr>();
                }
                return mRecordMgr;
            }
        }

        public ScULogicMgr ULogicMgr
        {
            get
            {
                if (mULogicMgr == null)
                {
                    mULogicMgr = this.GetMgr<ScULogicMgr>();
                }
                return mULogicMgr;
            }
        }


        /// <summary>
        /// Returns source unchanged when there is no pathfinding data or grid graph, or when the
        /// point is already walkable; otherwise it snaps to the nearest walkable grid node.
        /// </summary>
        public UnityEngine.Vector3 GetWalkabledPos(UnityEngine.Vector3 source, bool enable_tag = true)
        {
            if (Astar == null || Astar.astarData == null) return source;

            GridGraph gg = Astar.astarData.gridGraph;
            RecastGraph rg = Astar.astarData.recastGraph;
            if (gg == null) return source;

            // mGVPnnc is one constraint object reused by every call, so its tag mask is reset here
            // and ends as 1 instead of carrying over earlier state.
            mGVPnnc.tags = 0;
            if (!gg.PointOnGraphIsWalkable(source, 1))
            {
                // Distance is left unconstrained so a node is found however far away; the tag
                // filter applies only when enable_tag is true.
                mGVPnnc.constrainTags = enable_tag;
                mGVPnnc.tags |= 1;
                mGVPnnc.constrainDistance = false;
                mGVPnnc.constrainWalkability = true;
                mGVPnnc.walkable = true;
                NNInfo nni = gg.GetNearestForce(source, mGVPnnc);
                if (nni.node == null)
                {
                    return source;
                }
                else
                {
                    return nni.clampedPosition;
                }
            }
            else return source;
        }
    }
}
