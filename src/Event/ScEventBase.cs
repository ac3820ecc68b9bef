/*
 * Base class for event AIs: the constructor applies the node's Enabled flag by activating or
 * deactivating, then calls OnAwake. The first Update runs OnStart once, and each Update after that
 * forwards to OnUpdateEvent. Subclasses override these hooks and ActiveEvent or InactiveEvent,
 * which switch both the validity flag and the inherited enabled flag.
 */
using UnityEngine;

namespace Bravetec.Event
{
    public class ScEventBase: ScAI
    {
        private ScEventMgr mMgr = null;
        public bool IsDone { get { return mIsDone; } }
        protected bool mIsDone = false;
        public ScEventMgr Mgr {
            get {
                if(mMgr == null) mMgr = mAIer.Entity as ScEventMgr;
                return mMgr;
            }
        }

        private bool mIsValid = false;
        public bool IsValid { get { return mIsValid; }}
        protected ScENode NodeData {
            get {
                if (mNode == null) {
                    // NodeData is non-null only when the AI data is an ScEData; the result is
                    // cached after the first read.
                    mNode = mAIData as ScEData;
                }
                return mNode;
            }
        }
        private ScENode mNode = null;

        public string Name { get { return NodeData.Name; } }

        public ScEventBase(ScAIer aier, ScAIBase data) : base(aier, data)
        {
            if (NodeData.Enabled)
            {
                ActiveEvent();
            }
            else
            {
                InactiveEvent();
            }
            OnAwake();
        }
        protected virtual void OnAwake()
        {
        }

        protected bool mStart = false;

        bool Start()
        {
            // After the first call this returns mIsValid, so the very first Update calls
            // OnUpdateEvent even for an inactive event, and later calls do so only while the event
            // is valid.
            if (mStart) return mIsValid;
            OnStart();
            mStart = true;
            return true;
        }

        protected virtual void OnStart()
        {
        }

        public override void Update(float _dt)
        {
            if (Start())
                OnUpdateEvent(_dt);
       


        }

        //子类重写
        protected virtual void OnUpdateEvent(float _dt) { }

        protected override void  OnDisable()
        {
            // Disabling marks the event done, which IsDone reports.
            mIsDone = true;
        }

        public virtual void ActiveEvent() {
            mIsValid = true;
            mEnabled = true;
        }

        public virtual void InactiveEvent() {
            mIsValid = false;
            mEnabled = false;
        }
    }
}
