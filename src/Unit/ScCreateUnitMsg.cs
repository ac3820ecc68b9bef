/*
 * Holds a create-unit message built from pooled Command objects, and the collider filters used by
 * unit searches. ScCreateUnitMsg.Clear releases every Command in both lists to ObjectPool<Command>
 * and then empties the lists. SearchFiltFunc.Init stores the search parameters and looks up enemy
 * teams. SearchFiltBaseFunc.SearchFiltCollider reads those parameters, so Init must run before it.
 * It runs a chain of rejections on each collider and writes the collider's Weight along the way.
 */
using System.Collections.Generic;
using UnityEngine;
using Bravetec.Util;
using Fixedpoint;
using Bravetec.QuadSpace;

namespace Bravetec.Unit
{
    public class ScCreateUnitMsg : IScMsgBase
    {
        public int UnitCount;

        /// <summary>
        /// Clear releases every entry of both lists to ObjectPool&lt;Command&gt;, so an entry must
        /// not also be kept by another owner.
        /// </summary>
        public List<Command> AddCommands = new List<Command>();
        public List<Command> SubCommands = new List<Command>();

        public class Command : IAstarPooledObject
        {
            public int InsID;
            public UnityEngine.Vector3 pos;
            public UnityEngine.Vector3 dir;
            public int TableID;
            public int unitType;
            public int TeamID;
            public string unitTag;
            // 新建单位后，立刻进行瞄准
            public bool guideTarget;

            public void OnEnterPool()
            {
                // Resets all eight fields to -1, zero vectors, an empty tag and false, so a reused
                // Command carries nothing from its last use.
                InsID = -1;
                pos = Vector3.zero;
                dir = Vector3.zero;
                TeamID = -1;
                unitType = -1;
                TableID = -1;
                unitTag = string.Empty;
                guideTarget = false;
            }
        }

        /// <summary>
        /// This message keeps no entity UID: the setter does nothing and GetEntityUID always
        /// reports 0.
        /// </summary>
        public void SetEntityUID(int uid)
        {

        }

        public int GetEntityUID()
        {
            return 0;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_CREATE_UNIT_MSG;
        }

        public bool EnableOverwirte()
        {
            return true;
        }

        public void Clear()
        {
            // -1 marks an unset count. Each Command is handed back to the pool before its list is
            // emptied, so none is left referenced by both.
            UnitCount = -1;

            if (AddCommands != null)
            {
                for (int i = 0, n = AddCommands.Count; i < n; i++)
                {
                    ObjectPool<Command>.Release(AddCommands[i]);
                }
                AddCommands.Clear();
            }

            if (SubCommands != null)
            {
                for (int i = 0, n = SubCommands.Count; i < n; i++)
                {
                    ObjectPool<Command>.Release(SubCommands[i]);
                }
                SubCommands.Clear();
            }
        }
    }

    public class SearchFiltFunc
    {
        public List<int> EnemyTeamIDs
        {
            get
            {
                return mEnemyTeamIDs;
            }
        }

        public int TeamID
        {
            get
            {
                return mTeamID;
            }
        }

        protected fVector3 tmp_v;

        /// <summary>
        /// mParam and _tmp_unit are per-search scratch; Clear nulls them, while mTeamID and
        /// mEnemyTeamIDs keep their values until the next Init.
        /// </summary>
        protected ScUnitFilter.ScUnitFiltParam mParam = null;
        protected ScUnitFilter mFilter = null;
        protected int mTeamID;

        protected ScUnit _tmp_unit = null;
        protected List<int> mEnemyTeamIDs = null;

        public SearchFiltFunc(ScUnitFilter filter)
        {
            mFilter = filter;
        }

        /// <summary>
        /// Takes TargetTeamID as the team and asks the space list for enemy teams for AllUnit or
        /// FiltEnemy searches, with AllUnit passing the fixed argument 100. An empty result is
        /// stored as null, so null means either no lookup or no enemies. A null para throws here.
        /// </summary>
        public virtual void Init(ScUnitFilter.ScUnitFiltParam para)
        {
            mParam = para;
            mEnemyTeamIDs = null;
            mTeamID = mParam.TargetTeamID;
            if (mParam.AllUnit)
            {
                mEnemyTeamIDs = mFilter.SpaceList.GetEnemyTeamID(100);
                if(mEnemyTeamIDs.Count == 0)
                {
                    mEnemyTeamIDs = null;
                }
            }
            else if (mParam.FiltEnemy)
            {
                mEnemyTeamIDs = mFilter.SpaceList.GetEnemyTeamID(mParam.TargetTeamID);
                if (mEnemyTeamIDs.Count == 0)
                {
                    mEnemyTeamIDs = null;
                }
            }
        }

        public virtual bool SearchFiltCollider(ScCollider collidable)
        {
            return false;
        }

        public virtual void Clear()
        {
            mParam = null;
            _tmp_unit = null;
        }
    }

    public class SearchFiltBaseFunc : SearchFiltFunc
    {
        public SearchFiltBaseFunc(ScUnitFilter filter) : base(filter)
        {
        }

        public override bool SearchFiltCollider(ScCollider collidable)
        {
            // Each unit is tested once per search. Its UID is recorded before any other check, so
            // a second collider of the same unit returns false even when the first failed a later
            // test such as height.
            if (collidable.HoldObj != null)
            {
                if (mFilter._HadTmpObjUID(collidable.HoldObj.UID)) return false;
                mFilter._AddTmpObjUID(collidable.HoldObj.UID);
            }

            // Only colliders lower than the requested height are rejected; equal height passes.
            if (collidable.Hight < mParam.Hight)
            {
                return false;
            }

            _tmp_unit = collidable.HoldObj;
            if (_tmp_unit == null)
            {
                return false;
            }

            // Units still being born, units of the manager's ignored team and units that cannot be
            // attacked are never picked.
            if (_tmp_unit.UnitAttribute.isBornState) return false;

            if (_tmp_unit.UnitAttribute.TeamID == _tmp_unit.UnitMgr.IgnoreFilterTeamID || _tmp_unit.CanntBeAttacked()) return false;

            if (mParam.Source != null)
            {
                if (mParam.Source == _tmp_unit)
                {
                    return false;
                }
                // Distance is measured in the horizontal plane only. Its squared length becomes
                // the weight, so a target at the source's exact spot weighs 0 and is rejected
                // below.
                tmp_v = _tmp_unit.CurPos - mParam.Source.CurPos;
                tmp_v.y = (fInt)0f;
                collidable.Weight = ScAttackWeight.CalAttWeight(tmp_v.sqrMagnitude, mParam.Source.UnitAttribute.GetAttackWeight(), _tmp_unit.UnitAttribute.GetAttType());

                if (collidable.Weight <= (fInt)0) return false;

                // With ActiceFiltRange the target must lie within FiltAngle of the source's
                // facing, tested with the normalized horizontal offset.
                if (mParam.ActiceFiltRange)
                {
                    if (!fVector3.InAngle(mParam.Source.CurDir, tmp_v.normalized, mParam.FiltAngle)) return false;
                }

                // SqrMixRange is compared with the scaled weight, not the raw squared distance,
                // and a value of 0 turns this check off.
                if (mParam.SqrMixRange != (fInt)0f)
                {
                    if (collidable.Weight < mParam.SqrMixRange)
                    {
                        return false;
                    }
                }
            }

            // Weight has already been written, so a dead unit rejected here still leaves its
            // weight on the collider.
            if (_tmp_unit.UnitAttribute.IsDead) return false;

            // AllUnit skips the side test; otherwise FiltEnemy requires an enemy of TargetTeamID
            // and its absence requires a friend.
            if (!mParam.AllUnit)
            {
                if (mParam.FiltEnemy)
                {
                    if (!_tmp_unit.isEnemy(mParam.TargetTeamID)) return false;
                }
                else
                {
                    if (!_tmp_unit.isFriend(mParam.TargetTeamID)) return false;
                }
            }

            // Accepts when every bit of the unit's type lies inside SearchType, e.g. type 0b0100
            // with SearchType 0b0110 gives 0b0100, a match; SUT_NIL accepts any type.
            return (_tmp_unit.UnitType & mParam.SearchType) == _tmp_unit.UnitType || mParam.SearchType == ScUnitType.SUT_NIL;
        }

    }
}
