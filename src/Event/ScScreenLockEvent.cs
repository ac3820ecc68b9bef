/*
 * Defines the message that carries a screen lock status. Also defines an event that, after Time of
 * update time, sends one such message: Lock when State is 1, UnLock for any other value.
 */
using UnityEngine;
using System;
using Bravetec.Skill;
using Bravetec.Battle;
using Bravetec.Level;

namespace Bravetec.Event
{
    public class ScLockStatusMsg : IScMsgBase
    {
        public ScLockStatus status;

        public bool EnableOverwirte()
        {
            return true;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_SCREENLOCAK_MSG;
        }

        /// <summary>
        /// Returns the screen lock editor type as a fixed id for every instance; SetEntityUID below
        /// ignores its argument.
        /// </summary>
        public int GetEntityUID()
        {
            return (int)ScDefineEditorType.ScEditorType_ScreenLockTag;
        }

        public void SetEntityUID(int uid)
        {
            
        }
    }

    [System.Serializable]
    public class ScScreenLockEvent : ScEData
    {
        public double Time = 0;
        public long State = 0;
    }


    class ELA_ScreenLock : ScEventBase
    {
        public ScScreenLockEvent Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScScreenLockEvent;
                return mData;
            }
        }

        private bool isRun = false;
        private float curcount = 0;
        private ScScreenLockEvent mData = null;

        private ScSkillMgr skillMgr;
        public ELA_ScreenLock(ScAIer _aier, ScAIBase data) : base(_aier, data)
        {
        }

        protected override void OnStart()
        {
            // curcount is not reset, so a restarted event already past Time sends on its first
            // update.
            isRun = false;
        }

        protected override void OnUpdateEvent(float _dt)
        {
            if (isRun)
                return;
            // The comparison uses the time from before this update is added. Example: Time 2 with
            // _dt 1 gives counts 1 and 2 on the first two updates and sends the message on the
            // third.
            if (curcount < Data.Time)
            {
                curcount += _dt;
                return;
            }

            curcount += _dt;
 
                isRun = true;
            ScLockStatusMsg msg = new ScLockStatusMsg();
            if (Data.State == 1)
            {
                msg.status = ScLockStatus.Lock;
            }
            else
            {
                msg.status = ScLockStatus.UnLock;
            }
            Mgr.GetRoot().Sc2Cs.Collect(msg);
        }


    }
}
