/*
 * Counts up a delay after the AI is enabled and reports progress to the bound unit as a special
 * hit. Once the delay from its data is reached, it creates an optional buff and disables itself.
 * Progress goes out about every 0.1 seconds of accumulated time through OnHit, with the elapsed
 * time as Hurt and the full delay as SpecialParam. A negative delay skips the countdown and fires
 * on enable.
 */
using UnityEngine;
using Fixedpoint;
using Bravetec.Level;
using Bravetec.QuadSpace;

namespace Bravetec.Unit
{
    public class ULA_AutoBuff : ScAI
    {
        public ScULogic Logic
        {
            get
            {
                if (mLogic == null) mLogic = mAIer.Entity as ScULogic;
                return mLogic;
            }
        }

        public ULA_AutoBuff_Data ABData
        {
            get
            {
                if (mABData == null)
                {
                    mABData = mAIData as ULA_AutoBuff_Data;
                }
                return mABData;
            }
        }

        private ScULogic mLogic = null;

        fInt mDelayTime = (fInt)0;
        ULA_AutoBuff_Data mABData = null;
        fInt mPreDelayTime = (fInt)0;

        public ULA_AutoBuff(ScAIer _aier,ScAIBase data):base(_aier,data)
        {

        }

        void UpdateDelayTime(float _dt)
        {
            mDelayTime += (fInt)_dt;
            // With delayTime 1 and frames of 0.05, reports go out near 0.1, 0.2 and so on, and the
            // buff fires when 1.0 is reached.
            if (mDelayTime - mPreDelayTime >= (fInt)0.1f)
            {
                CollectDelayTime();
                mPreDelayTime = mDelayTime;
            }
            if (mDelayTime >= (fInt)ABData.delayTime)
            {
                CollectDelayTime();
                ActiveBuff();
            }
        }

        void CollectDelayTime()
        {
            Logic.BindUnit.UnitAttribute.SetHitMode(2);
            ScHitInfo _info = Util.ObjectPool<ScHitInfo>.Claim();
            _info.HitType = ScHitType.SHT_SPECIALMINE;
            _info.Hurt = (float)mDelayTime;
            _info.SpecialParam = ABData.delayTime;
            Logic.BindUnit.OnHit(null, _info);
        }

        void ActiveBuff()
        {
            if (ABData.buffID > 0)
            {
                Logic.BindUnit.Mgr.GetRoot().SkillMgr.CreateBuff(ABData.buffID, Logic.BindUnit, 0, 0);
            }
            // Both counters reset so a later enable starts from zero.
            mDelayTime = (fInt)0;
            mPreDelayTime = (fInt)0;
            Disable();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            mDelayTime = (fInt)0;
            mPreDelayTime = (fInt)0;
            if (ABData.delayTime < 0)
            {
                ActiveBuff();
            }

        }

        public override void Update(float _dt)
        {
            UpdateDelayTime(_dt);
        }

    }
}
