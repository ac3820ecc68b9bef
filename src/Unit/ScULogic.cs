/*
 * Entity for a unit's logic layer that keeps the ScUnit it drives; ScULogicMgr binds that unit
 * before initializing the entity.
 */
using UnityEngine;

namespace Bravetec.Unit
{
    public class ScULogic : ScEntity
    {
        public void SetBindUnit(ScUnit unit)
        {
            mUnit = unit;
        }

        public ScUnit BindUnit
        {
            get { return mUnit; }
        }

        public override void InitEntity(int uid, IScEntityData data, IScEntityMgr mgr, params object[] paras)
        {
            base.InitEntity(uid, data, mgr, paras);
        }

        private ScUnit mUnit = null;
    }
}
