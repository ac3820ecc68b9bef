/*
 * Spawns one unit when the event starts, built from the configured table id, position, direction,
 * mapped team, tag, born time and initial state. It then activates the unit and, if a hint string
 * is set, queues a hint message through Sc2Cs.
 */
using Bravetec;
using UnityEngine;
using Bravetec.Unit;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScEDCreateUnit : ScEData
    {
        public long TeamID;
        public long UnitTableID = 0;
        public string UnitTag = string.Empty;
        public long BornState = 0;
        public double BornTime = 0;
        public string CreateHint = string.Empty;
    }

    public class ELA_Creat_Unit : ScEventBase
    {
        public ScEDCreateUnit Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScEDCreateUnit;
                return mData;
            }
        }

        private ScEDCreateUnit mData = null;

        public ELA_Creat_Unit(ScAIer _aier, ScAIBase data) : base(_aier,data)
        {
        }
        protected override void OnStart()
        {
			// BornTime is narrowed from double to float, and the ids and state from long to int,
			// before they are passed to the builder.
			Unit.ScUnit unit = Mgr.GetRoot ().UnitMgr.CreateUnitParam ()
                .UnitData ((int)Data.UnitTableID)
                .Pos (Data.Pos.ToUVe3 ())
                .Dir (Data.Dir.ToUVe3 ())
				.Teamid(Mgr.GetRoot ().GetBattle().GetPVPTeam((int)Data.TeamID))
                .Tag (Data.UnitTag)
                .Born ((float)Data.BornTime)
                .InitalState((int)Data.BornState)
                .GenerateUnit ();
            
            unit.Active ();
            if (Data.CreateHint != string.Empty)
            {
                Level.ScLevelHintMsg hintMsg = new Level.ScLevelHintMsg();
                hintMsg.mCommand.battleHint = Data.CreateHint;
                Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
            }
        }
    }
}
