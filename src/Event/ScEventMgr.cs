/*
 * Entity that owns the battle's event AIs. Initialize stores the root, and Start must follow it:
 * Start does nothing without an event dataset, otherwise it builds the AIs through InitEntity with
 * this manager as the entity. It then switches on the events listed in the root's initial active
 * UIDs and activates the AIer. Each frame the root calls RUpdate, which forwards to the entity
 * Update, and Clear drops the root, dataset, searcher and settings references.
 */
using System;
using UnityEngine;
using Fixedpoint;
using Bravetec.Unit;

namespace Bravetec.Event {
    public class ScEventMgr :ScEntity, IScRootRegister, IScEntityMgr
    {
        private ScRoot mRoot;
        private ScDefineEventAITypes mDefineTyps = new ScDefineEventAITypes();
        private ScEventDataset mDataset = null;
        private BattleEventSettings mBattleEventInfo = null;
        public BattleEventSettings BESettings
        {
            get
            {
                if (mBattleEventInfo == null)
                {
                    mBattleEventInfo = new BattleEventSettings(this);
                }
                return mBattleEventInfo;
            }
        }
        private fInt mDeltaTime;

        public ScEventDataset Dataset
        {
            get
            {
                if (mDataset == null)
                {
                    // Lazily cast from the entity data that InitEntity set; null when that data is
                    // not an ScEventDataset.
                    mDataset = mEData as ScEventDataset;
                }
                return mDataset;
            }
        }

        public void Initialize(ScRoot root)
        {
            mRoot = root;
        }

        /// <summary>
        /// Activates (bl true) or deactivates (bl false) every event listed in InitActiveEventUIDs.
        /// An entry's sign is dropped, so -3 and 3 both reach event 3, and values at or beyond the
        /// dataset's node count are ignored.
        /// </summary>
        public void AddBuff(bool bl)
        {
            if (mRoot.InitActiveEventUIDs == null || mRoot.InitActiveEventUIDs.Length == 0) return;
            int max = mRoot.EventDataset.mSet.Count;
            for (int i = 0, imax = mRoot.InitActiveEventUIDs.Length; i < imax; i++)
            {
                int eventID = mRoot.InitActiveEventUIDs[i];
                int t = Math.Abs(eventID);
                if (t >= 0 && t < max)
                {
                    // An event UID is the node's index in the dataset, which is also its AI id in
                    // the AIer.
                    ScEventBase sceb = AIer.GetAI(t) as ScEventBase;
                    if (sceb != null)
                    {
                        if (bl)
                        {
                            sceb.ActiveEvent();
                        }
                        else
                        {
                            sceb.InactiveEvent();
                        }
                    }
                }
            }
        }
        //根据编辑器设置激活UID为N的事件
        private void ActiveEvent4UID()
        {
            // Applies the same index rules as AddBuff but only activates; Start runs it after
            // InitEntity, once the AIs exist.
            if (mRoot.InitActiveEventUIDs == null || mRoot.InitActiveEventUIDs.Length == 0) return;
            int max = mRoot.EventDataset.mSet.Count;
            for (int i = 0, imax = mRoot.InitActiveEventUIDs.Length; i < imax; i++)
            {
                int eventID = mRoot.InitActiveEventUIDs[i];
                int t = Math.Abs(eventID);
                if (t >= 0 && t < max) {
                    ScEventBase sceb = AIer.GetAI(t) as ScEventBase;
                    if (sceb != null) {
                        sceb.ActiveEvent();
                    }
                }
            }
        }

        public void Start()
        {
            if (mRoot.EventDataset == null) return;
            // Must run before ActiveEvent4UID, which looks events up through AIer.
            InitEntity(0, mRoot.EventDataset, this);
            ActiveEvent4UID();
            AIer.ActiveAI();
        }

        public void Pause(float _dt)
        {
            
        }
        public void Clear() {
            mDataset = null;
            mDefineTyps = null;
            mRoot = null;
            mBattleEventInfo = null;
        }

        #region IScRootRegister

        public ScRoot GetRoot()
        {
            return mRoot;
        }

        /// <summary>
        /// The searcher resolves AI indices to runtime event classes through ScDefineEventAITypes.
        /// </summary>
        public IScAITypeSearcher GetSearcher()
        {
            return mDefineTyps;
        }

        /// <summary>
        /// Entity creation is not offered through this registrar, so this returns null in every
        /// case.
        /// </summary>
        public ScEntity CreateEntity(int en_id, params object[] paras)
        {
            return null;
        }
        #endregion

        #region IScEntityMgr
        public int GetValidUID()
        {
            return -1;//uid，不可用
        }

        public bool EnableRootUpdate()
        {
            return true;
        }

        public void RUpdate(float _dt)
        {
            Update(_dt);
        }

        public void RLateUpdate(float _dt)
        {
        }

        public void ClearMsg()
        {

        }
        #endregion
    }
}
