/*
 * Repeatedly spawns an explode skill at the event position for the configured team. It waits for
 * each explosion to end and then for RefreshTime of update time before the next one. The skill
 * manager is fetched in OnStart, which must run before any update. An optional hint is queued at
 * start.
 */
using Bravetec;
using UnityEngine;
using Bravetec.Skill;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScCreatExplodeEvent : ScEData
    {
        public long ExplodeId = 0;
        public long RefreshTime = 0;
        public long Count = -1;
        public long TeamId = 0;
        public string CreateHint = string.Empty;
    }

    class ELA_CreateExplode : ScEventBase
    {
        public ScCreatExplodeEvent Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScCreatExplodeEvent;
                return mData;
            }
        }

        float reactive = 0;
        float curcount = 0;
        private ScCreatExplodeEvent mData = null;

        private Skill.ScSkillMgr skillMgr;
        private ScSkillExplode explode = null;

        public ELA_CreateExplode(ScAIer _aier, ScAIBase data) : base(_aier, data)
        {
        }

        protected override void OnAwake()
        {
           
        }

        protected override void OnStart()
        {
			if (Data.CreateHint != string.Empty)
			{
				Bravetec.Level.ScLevelHintMsg hintMsg = new Bravetec.Level.ScLevelHintMsg ();
				hintMsg.mCommand.battleHint = Data.CreateHint;
				Mgr.GetRoot ().Sc2Cs.Collect (hintMsg);
			}
            skillMgr = Mgr.GetRoot().SkillMgr;
        }
        protected override void OnDisable()
        {
        }

        protected override void OnUpdateEvent(float _dt)
        {
            // While the last explosion is still valid nothing else runs, so the refresh countdown
            // starts only after it ends.
            if (explode != null && explode.SkillIns.IsValid)
                return;
            explode = null;

            if (reactive <= 0)
            {
                // A Count of -1 means unlimited. With Count 2, the counter reaches 1 and 2 for two
                // spawns; then 3 exceeds it, and every later update returns here.
                if (Data.Count != -1)
                {
                    curcount++;
                    if (curcount > Data.Count)
                        return;
                }

                reactive = Data.RefreshTime;
                explode = skillMgr.CreateExplode((int)Data.ExplodeId, Data.Pos.ToUVe3(), new ScVector3().ToUVe3(), (int)Data.TeamId, -1f, -1f, -1, 0f, -1f, -1);
            }
            else
            {
                reactive -= _dt;
            }
        }
    }
}
