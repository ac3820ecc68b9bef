/*
 * Configuration for a condition event: the conditions to combine, the result they must reach, and
 * the actions to run.
 */
using Bravetec;
using System.Collections.Generic;
using UnityEngine;

namespace Bravetec.Event
{
    [System.Serializable]
    public class ScEConAcData : ScEData
    {
        public bool TargetResult = true;
        public List<ScEAConditionBase> Conditions = null;
        public List<ScEActionBase> Succeed = null;
    }
}
