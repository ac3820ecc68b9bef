/*
 * A condition-event action that sends a guide message for GuideId, plus an optional hint. The
 * message includes the position of a tagged unit once one has been seen. Awake subscribes to the
 * unit manager's static creation event. The listener keeps the first unit whose tag contains
 * unityTargetTag and then unsubscribes.
 */
using System.Collections.Generic;
using System;
using Bravetec.Level;
using Bravetec.Unit;

namespace Bravetec.Event
{
    public class ScEA_ActiveGuide : ScEActionBase
    {
        public string unityTargetTag = string.Empty;
        public long GuideId;
        public long activeDelay = 0;
        public string StartHint = string.Empty;
        List<ScUnit> mTargets = new List<ScUnit>();
        ScLevelGuideMsg GoeMsg = new ScLevelGuideMsg();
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
            // GoeMsg is a field reused across calls. With no target, the position fields keep
            // whatever an earlier call wrote, starting from their defaults.
            GoeMsg.mCommand.guideGroupId = (int)GuideId;
            if (mTargets != null && mTargets.Count > 0) {
                GoeMsg.mCommand.tartPosX =(float) mTargets[0].CurPos.x;
                GoeMsg.mCommand.tartPosY = (float)mTargets[0].CurPos.y;
                GoeMsg.mCommand.tartPosZ = (float)mTargets[0].CurPos.z;
            }
            mEvent.Mgr.GetRoot().Sc2Cs.Collect(GoeMsg);
            if (StartHint != string.Empty)
            {
                hintMsg.mCommand.battleHint = StartHint;
                mEvent.Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
            }
            return false;
        }

        public override void OnDisable()
        {
        }
        void CreateUnitListener(ScUnit unit, string tag)
        {
            // With an empty tag, the listener returns early and stays subscribed.
            if (unityTargetTag == string.Empty)
                return;
            if (tag.Contains(unityTargetTag))
            {
                mTargets.Add(unit);
                ScUnitMgr.CreateHandle -= CreateUnitListener;
            }
        }
    }
}
