/*
 * Places a building from level data when the event starts. The level element with the configured
 * unique id supplies the table id, position, direction and team, and the defense table row for
 * that table id supplies the born value. The new unit then receives the slot nodes and bound
 * spaces registered under the same id and is activated. An optional hint message is queued through
 * Sc2Cs.
 */
using Bravetec;
using System.Collections.Generic;
using UnityEngine;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScCreatBuildEvent : ScEData
    {
        public long BuildUniqueId = 0;
        public string BuildTag = string.Empty;
        public bool isTargetBuild = false;
        public string CreateHint = string.Empty;
    }

    class ELA_CreatBuild : ScEventBase
    {
        public ScCreatBuildEvent Data
        {
            get
            {
                if (mData == null)
                    mData = mAIData as ScCreatBuildEvent;
                return mData;
            }
        }

        private ScCreatBuildEvent mData = null;

        public ELA_CreatBuild(ScAIer _aier, ScAIBase data) : base(_aier, data)
        {
        }

        protected override void OnStart()
        {
            Level.ScElementData data = Mgr.GetRoot().LevelData.GetElementDataByUId((int)Data.BuildUniqueId);
            Unit.ScUnitDefenseData defenseData = data != null ? Mgr.GetRoot().TableMgr.GetTable<Unit.ScUnitDefenseData>().GetData(data.tableId) : null;
            // Both lookups must succeed; otherwise no unit is created and no hint is sent.
            if (data != null && defenseData != null)
            {
				Unit.ScUnit unit = Mgr.GetRoot ().UnitMgr.CreateUnitParam ()
                    .BuildData (data.tableId)
                    .Pos(data.position)
                    .Dir(data.forward)
					.Teamid(Mgr.GetRoot ().GetBattle ().GetPVPTeam (data.teamId))
                    .Tag (Data.BuildTag)
                    .Born(defenseData._unitDefenseBorn)
                    .GuideTarget (Data.isTargetBuild)
                    .GenerateUnit ();
                List<Level.ScLevelSpace> level = null;
                List<Unit.ScSlotNode> slotnodes = null;
                if (Mgr.GetRoot().LevelData.SlotNode.TryGetValue((int)Data.BuildUniqueId, out slotnodes))
                {
                    unit.BuildAttribulte.SetSlotNode(slotnodes);
                }
                // mUniqId is assigned only when a space list exists for this id. A building that
                // has slot nodes but no spaces is not given it here.
                if (Mgr.GetRoot().LevelData.SpaceMap.TryGetValue((int)Data.BuildUniqueId, out level))
                {
                    unit.BuildAttribulte.SetBoundSpaces(level);
                    unit.BuildAttribulte.mUniqId = (int)Data.BuildUniqueId;
                }
                unit.Active();
				// An empty hint string skips the message.
				if (Data.CreateHint != string.Empty)
				{
					Level.ScLevelHintMsg hintMsg = new Level.ScLevelHintMsg ();
					hintMsg.mCommand.battleHint = Data.CreateHint;
					Mgr.GetRoot ().Sc2Cs.Collect (hintMsg);
				}
            }
        }
    }
}
