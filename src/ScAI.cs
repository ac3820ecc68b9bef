using Bravetec.Util;

namespace Bravetec
{
    /// <summary>
    /// One AI routine owned by a ScAIer. OnEnable runs once, the first time its AIer is activated
    /// while the routine is enabled, so deactivating and activating the AIer again (cover, forced
    /// move) only pauses and resumes Update. Disable stops the routine for good.
    /// </summary>
    public class ScAI : IAstarPooledObject
    {
        protected ScAIer mAIer = null;
        protected ScAIBase mAIData = null;
        protected bool mEnabled = true;
        private bool mStarted = false;

        public bool Enabled { get { return mEnabled; } }

        public ScAI()
        {
        }

        public ScAI(ScAIer aier, ScAIBase data)
        {
            InitAI(aier, data);
        }

        /// <summary>
        /// 池化对象的初始化
        /// </summary>
        public virtual void InitAI(ScAIer aier, ScAIBase data)
        {
            mAIer = aier;
            mAIData = data;
            mEnabled = true;
            mStarted = false;
        }

        public virtual void Update(float _dt)
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public void Disable()
        {
            if (!mEnabled) return;
            mEnabled = false;
            OnDisable();
        }

        internal void Activate()
        {
            if (!mEnabled || mStarted) return;
            mStarted = true;
            OnEnable();
        }

        internal void DestroyAI()
        {
            OnDestroy();
            OnRelease();
        }

        public virtual void OnEnterPool()
        {
            mAIer = null;
            mAIData = null;
            mEnabled = false;
            mStarted = false;
        }

        public virtual void OnRelease()
        {
        }
    }
}
