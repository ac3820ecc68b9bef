/*
 * A condition-event action that, when executed, removes the region of a tagged building and sends
 * a region update message with UpdateLayerTag and UpdateFlag, plus an optional hint. The target
 * comes from a listener that Awake subscribes to the unit manager's static creation event.
 */
using System;
using Bravetec.Level;
using Bravetec.Player;
using Bravetec.Unit;

namespace Bravetec.Event
{
    public class ScEA_UpdateBattleSceneRegion : ScEActionBase
    {
        public string mTargetTag = string.Empty;
        public string UpdateLayerTag = string.Empty;
        public long UpdateTage = 0;
        public bool UpdateFlag = false;
        public string StartHint = string.Empty;
        ScRagionUpdateMsg RaUpdateMsg = new ScRagionUpdateMsg();
        ScUnit mTarget = null;
        ScLevelHintMsg hintMsg = new ScLevelHintMsg();
        public override void Awake()
        {
            ScUnitMgr.CreateHandle += CreateUnitListener;
        }
        protected override void Start()
        {
            base.Start();
        }
        public override bool Execute(float _dt)
        {
            // mTarget is set only by the create listener. If no unit with a matching tag was
            // created before execution, the region removal is skipped.
            if (mTarget != null)
                mTarget.BuildAttribulte.RemoveAndUpdateReginon(0);
            RaUpdateMsg.mCommand.RagionUpdateName = UpdateLayerTag;
            RaUpdateMsg.mCommand.RagionUpdateFlag = UpdateFlag;
            mEvent.Mgr.GetRoot().Sc2Cs.Collect(RaUpdateMsg);
            if (StartHint != string.Empty)
            {
                hintMsg.mCommand.battleHint = StartHint;
                mEvent.Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
            }
            return false;
        }

        /// <summary>
        /// After the listener has matched and unsubscribed, clearing mTarget means later executions
        /// skip the removal.
        /// </summary>
        public override void OnDisable()
        {
            mTarget = null;
        }
        void CreateUnitListener(ScUnit unit, string tag)
        {
            // Contains is true for an empty mTargetTag, so with no tag configured the first unit
            // created is taken.
            if (tag.Contains(mTargetTag))
            {
                mTarget = unit;
                ScUnitMgr.CreateHandle -= CreateUnitListener;
            }
        }
    }
}
