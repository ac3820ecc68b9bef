/*
 * Decides the end of a battle from configured win and lose conditions and reports the result. Kill
 * conditions count deletions of units with a matching tag, pushed through the unit manager's
 * static delete event. ELA_GameOver joins that event in OnAwake and leaves it in OnDisable, and it
 * also polls the win kill conditions every three units of update time. Time conditions become
 * absolute deadlines in OnStart. Once any condition fires, the next update sends the win or lose
 * message, sets IgnoreHurt, ends recording, sets the battle status to None and deactivates the
 * event.
 */
using Bravetec;
using System.Collections.Generic;
using UnityEngine;
using System;
using Bravetec.Unit;
using Bravetec.Battle;
using Bravetec.Level;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScGameOverEvent : ScEData
    {
        public List<ScGOEBase> winEvents = new List<ScGOEBase>();
        public List<ScGOEBase> loseEvents = new List<ScGOEBase>();
    }


    [System.Serializable]
    public class ScGOEBase
    {
        /// <summary>
        /// Holds a ScGOETypeEnum value. ELA_GameOver casts an entry to ScGOETime when this equals
        /// TIME, so the type value and the class must match.
        /// </summary>
        public long GoeType = -1;
        public virtual void OnStart()
        { }
        
        /// <summary>
        /// Called with the tag of each deleted unit; the base version never ends the game.
        /// </summary>
        public virtual bool CheckGOE(string deleteUnitTag)
        {
            return false; 
        }
        public virtual bool ForceCheckGOE(ScUnitMgr Mgr)
        {
            return false;
        }
    }

    [System.Serializable]
    public class ScGOEKIll : ScGOEBase
    {

        public long GoeCount;
        public string GoeTag;
        private long KillCount = 0;
        public ScGOEKIll()
        {
            GoeType = (int)ScGOETypeEnum.KILL;
        }

        public override void OnStart()
        {
            KillCount = 0;
        }

        /// <summary>
        /// Only an exact tag match counts. Once KillCount reaches GoeCount, this and every later
        /// matching deletion return true until OnStart resets the count.
        /// </summary>
        public override bool CheckGOE(string deleteUnitTag)
        {
            if (GoeTag.Equals(deleteUnitTag))
            {
                KillCount++;
                if (KillCount >= GoeCount)
                {
                 return true;
                }
            }
            return false;
        }
        public override bool ForceCheckGOE(ScUnitMgr Mgr)
        {
            // Example: GoeCount 3 with a returned count of 3 ends the game. A count of 0 never
            // does, even when GoeCount is 0 or less.
            int deleteCount = Mgr.IsTagedUnitDead(GoeTag);
            if (deleteCount > 0)
            {
                if (deleteCount >= GoeCount)
                    return true;
            }
            return false;
        }
    }

    [System.Serializable]
    public class ScGOETime : ScGOEBase
    {
        public double TimeCount;
        public ScGOETime()
        {
            GoeType = (int)ScGOETypeEnum.TIME;
        }
        /// <summary>
        /// Time conditions never fire on deletions; ELA_GameOver turns TimeCount into a deadline
        /// instead.
        /// </summary>
        public override bool CheckGOE(string deleteUnitTag)
        {
            return false;
        }
    }

    class ELA_GameOver : ScEventBase
    {
        private ScBattle battle;
        private Unit.ScUnitMgr unitMgr;

        public ScGameOverEvent Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScGameOverEvent;
                return mData;
            }
        }
        /// <summary>
        /// Absolute deadlines measured against battle.ElapsedTime; zero or less means there is no
        /// time condition. Example: TimeCount 300 at elapsed 20 gives 320.
        /// </summary>
        public double mWinTimeCount=0;
        public double mLoseTimeCount = 0;
        private ScGameOverEvent mData = null;

        bool isGameOver = false;
        bool mGameWin = false;

        float GameOverDurTime = 1.5f;
        
        private float GameOverStartTime = 0;

        float mUpdateTime = 0;
        ScGlobalLevelMsg GoeMsg = new ScGlobalLevelMsg();

        public ELA_GameOver(ScAIer _aier, ScAIBase data) : base(_aier,data)
        {
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            Debug.Log("add deltegate checkGoe");
            Unit.ScUnitMgr.DeleteHandle += CheckGOE;
            battle = Mgr.GetRoot().Battle;
            unitMgr = Mgr.GetRoot().UnitMgr;
        }

        protected override void OnStart()
        {
            mUpdateTime = 0;
            // Each entry's counters are reset. If one list holds several TIME entries, the last
            // one sets the deadline.
            for (int i=0;i<Data.winEvents.Count;i++)
            {
                Data.winEvents[i].OnStart();
                if (Data.winEvents[i].GoeType == (int)ScGOETypeEnum.TIME)
                {
                    ScGOETime goe = Data.winEvents[i] as ScGOETime;
                    mWinTimeCount = goe.TimeCount + Mgr.GetRoot().Battle.ElapsedTime;
                }
            }
            for (int i = 0; i < Data.loseEvents.Count; i++)
            {
                Data.loseEvents[i].OnStart();
                if (Data.loseEvents[i].GoeType == (int)ScGOETypeEnum.TIME)
                {
                    ScGOETime goe = Data.loseEvents[i] as ScGOETime;
                    mLoseTimeCount = goe.TimeCount + Mgr.GetRoot().Battle.ElapsedTime;
                }
            }

        }

        protected override void OnUpdateEvent(float _dt)
        {

            // A game over detected during an update or in CheckGOE is acted on at the start of the
            // following update.
            if (isGameOver)
            {
                // For pvpTeamID 2, the result is inverted before it is reported, so win and lose
                // are swapped for that team.
                if (battle.startInfo.pvpTeamID == 2)
                {
                    mGameWin = !mGameWin;
                }
                GoeMsg.mCommand.cmdGameOver = mGameWin ? ScGlobalLevelMsg.GameResoult.GOERESULT_WIN : ScGlobalLevelMsg.GameResoult.GOERESULT_LOSE;
                Mgr.GetRoot().Sc2Cs.Collect(GoeMsg);
                Mgr.GetRoot().IgnoreHurt = true;
                Mgr.GetRoot().RecordMgr.EndRecord();
                battle.ChangeStatus(Bravetec.Battle.ScBattleStatus.None);
                InactiveEvent();
            }
            else
            {
                if (mWinTimeCount > 0)
                {
                    if (battle.ElapsedTime >= mWinTimeCount)
                    {
                        mGameWin = true;
                        isGameOver = true;
                        GoeMsg.mCommand.cmdGOType = ScGlobalLevelMsg.GameOver_Type.GOTYPE_TIMESOUT;
                    }
                }

                // Checked after the win deadline, so when both deadlines pass on the same update
                // the game is lost.
                if (mLoseTimeCount > 0)
                {
                    if (battle.ElapsedTime >= mLoseTimeCount)
                    {
                        mGameWin = false;
                        isGameOver = true;
                        GoeMsg.mCommand.cmdGOType = ScGlobalLevelMsg.GameOver_Type.GOTYPE_TIMESOUT;
                    }
                }

                // Only win events are polled here, every 3 units of time. The timer does not grow
                // on the polling update itself.
                if (mUpdateTime >= 3)
                {
                    mUpdateTime = 0;
                    for (int i = 0; i < Data.winEvents.Count; i++)
                    {
                        if (Data.winEvents[i].ForceCheckGOE(unitMgr))
                        {
                            mGameWin = true;
                            isGameOver = true;
                            GoeMsg.mCommand.cmdGOType = ScGlobalLevelMsg.GameOver_Type.GOTYPE_KILL;
                        }
                    }
                }
                else
                {
                    mUpdateTime += _dt;
                }
            }

        }
        protected override void OnDisable()
        {
            base.OnDisable();
            Unit.ScUnitMgr.DeleteHandle -= CheckGOE;//remove
        }
        /// <summary>
        /// Handles each unit deletion. Win conditions are tested first; once mGameWin is set, the
        /// lose conditions are skipped entirely and their kill counts stop advancing.
        /// </summary>
        public void CheckGOE(ScUnit unit, string deleteUnitTag)
        {
            for (int i = 0; i < Data.winEvents.Count; i++)
            {
                if (Data.winEvents[i].CheckGOE(deleteUnitTag))
                {
                    mGameWin = true;
                    isGameOver = true;
                    GoeMsg.mCommand.cmdGOType = ScGlobalLevelMsg.GameOver_Type.GOTYPE_KILL;
                }
            }
            if (!mGameWin)
            {
                for (int i = 0; i < Data.loseEvents.Count; i++)
                {
                    // A matching lose condition ends the game with mGameWin still false.
                    if (Data.loseEvents[i].CheckGOE(deleteUnitTag))
                    {
                        if(!mGameWin)
                            mGameWin = false;
                        isGameOver = true;
                        GoeMsg.mCommand.cmdGOType = ScGlobalLevelMsg.GameOver_Type.GOTYPE_KILL;
                    }
                }
            }
        }
    }
}
