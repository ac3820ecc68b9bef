/*
 * Grants the player bullets and population over time. Once accumulated update time reaches Time,
 * it adds the first amounts; after that, once per further unit of time, it adds the second
 * amounts. Each grant is followed by a ScDropUpdateMsg carrying the new bullet count and
 * population cap. The player is fetched in OnAwake, which must run before updates.
 */
using Bravetec;
using UnityEngine;
using Bravetec.Player;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScAddPlayerInfoEvent : ScEData
    {
        public double Time = 0;
        public long Bullet = 0;
        public long Population = 0;
        public long SecondBullet = 0;
        public long SecondPopulation = 0;
    }


    class ELA_AddPlayerInfo : ScEventBase
    {
        public ScAddPlayerInfoEvent Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScAddPlayerInfoEvent;
                return mData;
            }
        }

        private bool isFirst = true;
        private float curcount = 0;
        private ScAddPlayerInfoEvent mData = null;

        private Skill.ScSkillMgr skillMgr;

        private ScPlayer player = null;

        public ELA_AddPlayerInfo(ScAIer _aier, ScAIBase data) : base(_aier, data)
        {
            
        }

        protected override void OnAwake()
        {
            player = Mgr.GetRoot().GetMgr<Bravetec.Battle.ScBattle>().GetScPlayer;
        }

        protected override void OnStart()
        {
            // Only isFirst is reset. curcount keeps its value, so a restarted event already past
            // Time grants the first amounts on its next update.
            isFirst = true;
        }

        protected override void OnUpdateEvent(float _dt)
        {
            curcount += _dt;
            if (curcount < Data.Time)
                return;

            if (isFirst)
            {
                isFirst = false;
                // When both first amounts are zero, the grant and the message are skipped. isFirst
                // is already cleared, so this branch never runs again.
                if(Data.Bullet==0&&Data.Population==0)
                    return;
                player.playerInfo.currentBullet += Data.Bullet;
                player.playerInfo.maxPopulation += (int)Data.Population;

                ScDropUpdateMsg datamsg = new ScDropUpdateMsg();
                datamsg.currentBullet=player.playerInfo.CurrentBulletCount;
                datamsg.maxPopulation=player.playerInfo.maxPopulation;
                Mgr.GetRoot().Sc2Cs.Collect(datamsg);
            }

            if (curcount < Data.Time+1)
                return;
            // Example with Time 5: when curcount passes 6 it is pulled back to about 5 and the
            // second amounts are added. It must climb past 6 again before the next grant. The
            // decrement comes before the zero check, so the cadence continues even when nothing is
            // added.
            if (curcount > 1)
            {
                curcount--;
                
                if (Data.SecondBullet == 0 && Data.SecondPopulation == 0)
                    return;
                player.playerInfo.currentBullet += Data.SecondBullet;
                player.playerInfo.maxPopulation += (int)Data.SecondPopulation;

                ScDropUpdateMsg datamsg = new ScDropUpdateMsg();
                datamsg.currentBullet = player.playerInfo.CurrentBulletCount;
                datamsg.maxPopulation = player.playerInfo.maxPopulation;
                Mgr.GetRoot().Sc2Cs.Collect(datamsg);
            }
        }

    }
}
