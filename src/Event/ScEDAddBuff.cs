/*
 * After Time of accumulated update time, applies the configured buff once to every unit the unit
 * manager returns for the team id.
 */
using Bravetec;
using System.Collections.Generic;
using UnityEngine;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScAddBuffEvent : ScEData
    {
        public long Time = 0;
        public long TeamId = 0;
        public long BuffId = 0;
    }


    class ELA_AddBuff : ScEventBase
    {
        public ScAddBuffEvent Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScAddBuffEvent;
                return mData;
            }
        }

        public Unit.ScULogic Logic
        {
            get {
                if(mLogic==null)
                    mLogic = mAIer.Entity as Unit.ScULogic;
                return mLogic;
            }
        }
        private bool isFirst=true;
        private float curcount = 0;
        private ScAddBuffEvent mData=null;
        private Skill.ScSkillMgr skillMgr;
        System.Collections.Generic.List<Unit.ScUnit> units;
        private Unit.ScULogic mLogic = null;
        public ELA_AddBuff(ScAIer _aier, ScAIBase data) : base(_aier, data)
        {
        }

        protected override void OnStart()
        {
            // curcount is not reset, so a restarted event applies the buff again on its first
            // update.
            isFirst = true;
        }

        protected override void OnUpdateEvent(float _dt)
        {
            // Time accumulates only before the buff fires. Afterwards curcount stays at or above
            // Time, so the check below keeps passing and only isFirst prevents a repeat.
            if (isFirst)
                curcount += _dt;
            if (curcount < Data.Time)
                return;

            if (isFirst)
            {
                isFirst = false;

                skillMgr = Mgr.GetRoot().SkillMgr;
                units = null;
                units = Mgr.GetRoot().UnitMgr.GetTeamTagFromTeamCollect((int)Data.TeamId);
                // A null team list applies nothing, yet the buff still counts as done.
                if (units != null)
                {
                    for (int i = 0; i < units.Count; i++)
                    {
                        skillMgr.CreateBuff((int)Data.BuffId, units[i], 0, 0, 0, 0, -1);
                    }
                }
            }
        }

    }
}
