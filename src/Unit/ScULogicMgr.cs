/*
 * Creates ScULogic entities for units, giving each a rising uid and its row from the ScLogicData
 * table. It also holds the single ScDefineLogicAITypes searcher that logic rows use to build AIs.
 * Initialize must run before LogicDatas or GetRoot are used, and Clear drops both the root and the
 * searcher.
 */
using UnityEngine;

namespace Bravetec.Unit
{
    public class ScULogicMgr : IScRootRegister, IScEntityMgr
    {
        private ScRoot mRoot;

        public ScTableData<ScLogicData> LogicDatas
        {
            get
            {
                // Loaded from the root's table manager on first read and kept afterwards.
                if (mLogicDatas == null)
                {
                    mLogicDatas = mRoot.TableMgr.GetTable<ScLogicData>();
                }
                return mLogicDatas;
            }
        }

        private ScDefineLogicAITypes mDefineTyps = new ScDefineLogicAITypes();
        ScTableData<ScLogicData> mLogicDatas = null;
        private int mUIDCount = 0;

        public void Initialize(ScRoot root)
        {
            mRoot = root;
        }

        public void Start()
        {

        }

        public void Pause(float _dt)
        {

        }

        public void Clear()
        {
            mDefineTyps = null;
            mRoot = null;
        }

        public ScRoot GetRoot() { return mRoot; }

        public IScAITypeSearcher GetSearcher() { return mDefineTyps; }

        public ScEntity CreateEntity(int en_id, params object[] paras)
        {
            ScULogic unit = new ScULogic();
            // paras[0] must be the ScUnit to drive; it is bound before InitEntity so the unit is
            // already set during init.
            unit.SetBindUnit((ScUnit)paras[0]);
            unit.InitEntity(GetValidUID(), LogicDatas.GetData(en_id), this);
            return unit;
        }

        public int GetValidUID()
        {
            // Post-increment, so ids start at 0.
            return mUIDCount++;
        }
        public bool EnableRootUpdate() { return false; }

        public void RUpdate(float _dt) { }
        public void RLateUpdate(float _dt) { }

        public void ClearMsg()
        {
        }
    }
}
