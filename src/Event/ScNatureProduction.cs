/*
 * Produces units at one position through a sequence of production points. For each entry of
 * Productions, it waits the matching TimeSpans value of update time, drives a ScProductionRun
 * until its Update returns false, then moves to the next entry. After the last entry, the event
 * disables itself. Productions and TimeSpans are read by the same index. Start and end hints are
 * queued through Sc2Cs. When showPreTime is set, a start message with the position and wait is
 * sent on start, and a matching inactive message is sent on inactivation.
 */
using Bravetec;
using System.Collections.Generic;
using UnityEngine;
using System;
using Bravetec.Level;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScEDNatureProduction : ScEData
    {
        public long TeamID;
        public List<long> Productions;
        public List<long> TimeSpans;
        public string UnitTag = string.Empty;
        public bool GuideTarget = false;
        public string StartHint = string.Empty;
        public string EndHint = string.Empty;
        public bool showPreTime = true;
    }
    public class ELA_NatureProduction : ScEventBase
    {
        public ScEDNatureProduction Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScEDNatureProduction;
                return mData;
            }
        }

        private ScEDNatureProduction mData = null;
        private ScProductionRun mProductionRun = null;
        private int mCurProductionIndex = 0;
        private float mPreTime = 0;
        private float mTimer = 0;
        bool WaitForNextProduct = true;
        Unit.ScUnitMgr mUnitMgr = null;
        public ELA_NatureProduction(ScAIer _aier, ScAIBase data):base(_aier,data)
        {
            // The unit manager is cached here because each update reads the team-2 unit count.
            mUnitMgr = Mgr.GetRoot().UnitMgr;
        }

        protected override void OnStart()
        {
            // A restarted event resets the existing run and keeps the current index, wait and
            // timer. The hint and the start message go out only when a new run is created.
            if (mProductionRun != null)
            {
                mProductionRun.Reset();
            }
            else
            {
                ScDProductionSet.ProductionPoint productionInfo = Mgr.GetRoot().TableMgr.ProductionSet.GetPoint((int)Data.Productions[mCurProductionIndex]);
                // With no production point for the first id the event has no run, so updates
                // return once the wait has passed.
                if (productionInfo == null)
                    return;
                // TimeSpans values are truncated to int before becoming the float wait.
                mPreTime = (int)Data.TimeSpans[mCurProductionIndex];
                mProductionRun = new ScProductionRun(
                    productionInfo, Mgr.GetRoot().UnitMgr, Data.Pos.ToUVe3(),Data.Dir.ToUVe3(), Mgr.GetRoot().GetBattle().GetPVPTeam((int)Data.TeamID), Data.UnitTag, Data.GuideTarget);
                mProductionRun.Reset();
                if (Data.StartHint != string.Empty)
                {
                    Level.ScLevelHintMsg hintMsg = new Level.ScLevelHintMsg();
                    hintMsg.mCommand.battleHint = Data.StartHint;
                    Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
                }
                if (mData.showPreTime)
                {
                    ScProductionStartMsg msg = new ScProductionStartMsg();
                    msg.mCommand.tartPosX = Data.Pos.ToUVe3().x;
                    msg.mCommand.tartPosY = Data.Pos.ToUVe3().y;
                    msg.mCommand.tartPosZ = Data.Pos.ToUVe3().z;
                    msg.mCommand.timeSpan = mPreTime;
                    msg.mCommand.teamId = mData.TeamID;
                    msg.mCommand.id = mData.id;
                    msg.mCommand.active = true;
                    Mgr.GetRoot().Sc2Cs.Collect(msg);
                }
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (Data.EndHint != string.Empty)
            {
                Level.ScLevelHintMsg hintMsg = new Level.ScLevelHintMsg();
                hintMsg.mCommand.battleHint = Data.EndHint;
                Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
            }
        }

        /// <summary>
        /// While team 2 is at or above the unit cap, the update returns before adding to mTimer, so
        /// both the wait and the running production pause.
        /// </summary>
        protected override void OnUpdateEvent(float _dt)
        {
            //如果超过单位上限 暂时不生成单位
            if (Data.TeamID == 2 &&mUnitMgr.Team2Count >= Unit.ScUnitMgr.MaxTeam2UnitCount)
            {

                return;
            }

            mTimer += _dt;
            if (mTimer < mPreTime)
                return;

            if (mProductionRun == null)
                return;

            // A true result keeps the current run going; a false one moves on.
            if (mProductionRun.Update(_dt) == true)
                return;
 
            ChectNextProduction();

        }

        /// <summary>
        /// Example with Productions [10, 11] and TimeSpans [5, 3]: point 10 runs after 5 units and
        /// its end resets mTimer. Point 11 runs 3 units later, and when it ends, Disable is called.
        /// </summary>
        protected void ChectNextProduction()
        {
            if (mCurProductionIndex < Data.Productions.Count - 1)
            {
                mCurProductionIndex++;
                mPreTime = (int)Data.TimeSpans[mCurProductionIndex];
                mTimer = 0;
                int productionId = (int)Data.Productions[mCurProductionIndex];
                ScDProductionSet.ProductionPoint productionInfo = Mgr.GetRoot().TableMgr.ProductionSet.GetPoint(productionId);
                // A missing point leaves the previous run in place, with the index already
                // advanced.
                if (productionInfo == null)
                    return;
                mProductionRun = new ScProductionRun(
                    productionInfo, Mgr.GetRoot().UnitMgr, Data.Pos.ToUVe3(), Data.Dir.ToUVe3(), Mgr.GetRoot().GetBattle().GetPVPTeam((int)Data.TeamID), Data.UnitTag, Data.GuideTarget);
                mProductionRun.Reset();
            }
            else
            {
                Disable();
            }
        }
        public override void InactiveEvent()
        {
            base.InactiveEvent();
            // Reads mData directly rather than Data, so nothing is sent if the data was never
            // loaded.
            if(mData!= null&&mData.showPreTime)
            {
                ScProductionStartMsg msg = new ScProductionStartMsg();
                msg.mCommand.id = mData.id;
                msg.mCommand.active = false;
                Mgr.GetRoot().Sc2Cs.Collect(msg);
            }
        }
    }
}
