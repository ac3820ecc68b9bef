/*
 * Collects the settings for creating one unit and passes them to the unit manager. It is a pooled
 * object: Reset runs on construction and again in OnEnterPool, returning an instance to team -1,
 * zero position and direction, no data and an empty tag. The setters return the instance for
 * chaining. The public mgr field must be assigned before UnitData or BuildData, which look up the
 * id in the manager's tables, and before GenerateUnit, which hands this object to
 * mgr.GenerateUnit.
 */
using UnityEngine;

using Bravetec.Util;
using Fixedpoint;

using Debug = UnityEngine.Debug;

namespace Bravetec.Unit
{
    public class UnitParam : IAstarPooledObject
    {
        public Vector3 pos;
        public Vector3 dir;
        public int teamid;
        public float born;
        public ScUnitData unitData;
        public ScUnitDefenseData buildData;
        public int data_id;
        public ScUnitBonus bonus;
        public string tag;
        public bool guideTarget;
        public int initalState;
        public ScUnitMgr mgr;
        public UnitParam()
        {
            Reset();
        }

        public void Reset()
        {
            teamid = -1;
            born = 0f;    
            mgr = null;
            pos = (Vector3)fVector3.zero;
            dir = (Vector3)fVector3.zero;
            unitData = null;
            buildData = null;
            bonus = null;
            tag = string.Empty;
            guideTarget = false;
            initalState = 0;
        }

        public void OnEnterPool()
        {
            Reset();
        }

        public UnitParam Pos(Vector3 v)
        {
            pos = v;
            return this;
        }

        public UnitParam Dir(Vector3 v)
        {
            dir = v;
            return this;
        }

        public UnitParam Teamid(int v)
        {
            teamid = v;
            return this;
        }

        public UnitParam Born(float v)
        {
            born = v;
            return this;
        }

        public UnitParam Bonus(ScUnitBonus v)
        {
            bonus = v;
            return this;
        }

        /// <summary>
        /// Stores the id and loads the row from the unit table; with mgr still null this throws
        /// NullReferenceException.
        /// </summary>
        public UnitParam UnitData(int v)
        {
            data_id = v;
            unitData = mgr.UnitTableData.GetData(data_id);
            return this;
        }

        /// <summary>
        /// Same as UnitData but fills buildData from the build table, writing the same data_id
        /// field.
        /// </summary>
        public UnitParam BuildData(int v)
        {
            data_id = v;
            buildData = mgr.BuildTableData.GetData(data_id);
            return this;
        }

        public UnitParam Tag(string v)
        {
            tag = v;
            return this;
        }

        public UnitParam GuideTarget(bool v)
        {
            guideTarget = v;
            return this;
        }

        public UnitParam InitalState(int v)
        {
            initalState = v;
            return this;
        }

        public ScUnit GenerateUnit()
        {
            return mgr.GenerateUnit(this);
        }
    }
}
