/*
 * Evaluates a list of configured conditions once per accumulated unit of update time. When their
 * combined result equals TargetResult, it executes every success action with a zero time step and
 * deactivates the event. The ScEConAcData behind it supplies the conditions, the actions and the
 * target. The event passes its lifecycle on to both lists: Awake in OnAwake, BindEvent to itself
 * in OnStart, and their OnDisable after the base OnDisable. Conditions are combined left to right,
 * each by its own Dependencies value.
 */
using UnityEngine;
namespace Bravetec.Event
{
    public class ELA_ConditionAction : ScEventBase
    {
        int mStartFlag = -1;    //记录第一个条件的运算类型，以便与消除 OR 对上一个判定值的纠缠
        bool mFlag = false;     //记录前一条件所得判定
        ScEConAcData mCondData = null;
        public ScEConAcData CondData
        {
            get
            {
                if (mCondData == null)
                {
                    mCondData = mAIData as ScEConAcData;
                }
                return mCondData;
            }
        }

        void ExeResult()
        {
            if (CondData.Succeed != null && CondData.Succeed.Count > 0)
            { 
                for (int i = 0,iEn= CondData.Succeed.Count; i < iEn; i++)
                {
                    CondData.Succeed[i].Execute(0);
                }
            }
            InactiveEvent();
        }

        public ELA_ConditionAction(ScAIer _aier, ScAIBase data) : base(_aier,data)
        {
        }
        protected override void OnAwake()
        {
            if (CondData.Conditions != null && CondData.Conditions.Count > 0) {
                for (int i = 0, iEn = CondData.Conditions.Count; i < iEn; i++)
                {
                    CondData.Conditions[i].Awake();
                }
            }
            if (CondData.Succeed != null && CondData.Succeed.Count > 0)
            {
                for (int i = 0, iEn = CondData.Succeed.Count; i < iEn; i++)
                {
                    CondData.Succeed[i].Awake();
                }
            }
        }
        protected override void OnStart()
        {
            if (CondData.Conditions != null && CondData.Conditions.Count > 0)
            {
                for (int i = 0, iEn = CondData.Conditions.Count; i < iEn; i++)
                {
                    CondData.Conditions[i].BindEvent(this);
                }
            }
            if (CondData.Succeed != null && CondData.Succeed.Count > 0)
            {
                for (int i = 0, iEn = CondData.Succeed.Count; i < iEn; i++) 
                { CondData.Succeed[i].BindEvent(this); }
            }
        }

        /// <summary>
        /// Fixed-point accumulator of update time. Conditions are checked only when it reaches 1,
        /// and it then restarts at 0 without keeping the remainder. With a _dt of 0.25, the check
        /// runs on every fourth update (0.25, 0.5, 0.75, 1.0).
        /// </summary>
        Fixedpoint.fInt time = 0;
        protected override void OnUpdateEvent(float _dt)
        {
            time += _dt;
            if (time < 1) return;
            time = 0;
            if (CondData.Conditions == null || CondData.Conditions.Count == 0)
            {
                //成功调用Succeed的Execute
                ExeResult();
                return;
            }
            
            bool flagresult = false;   //运算结果
            
            // Every condition's Execute is called on each check, because the compound assignments
            // always evaluate their right side. A later condition whose Dependencies value matches
            // none of the cases is neither executed nor counted.
            for(int i= 0, iEn= CondData.Conditions.Count; i < iEn; i++)
            {
                int type = (int)CondData.Conditions[i].Dependencies;//逻辑方式
                if (i == 0)
                {
                    // The first condition seeds the result. Its own Dependencies value matters
                    // only when it is 2, which inverts the result.
                    flagresult = CondData.Conditions[i].Execute(_dt);
                    flagresult = (type == 2) ? !flagresult : flagresult;
                    if (mStartFlag < 0)
                    {
                        // mFlag and mStartFlag are written only while mStartFlag is negative.
                        // mFlag therefore keeps the first condition's result from the first check,
                        // and the Xor case compares against that stored value rather than the
                        // current one.
                        mFlag = flagresult;
                        mStartFlag = type;
                    }
                }
                else
                {
                    //根据逻辑类型进行判定
                    switch (type)
                    {
                        case (int)ScEAConditionBase.ConditionDependencies.Or:
                            flagresult |= CondData.Conditions[i].Execute(_dt);
                            break;
                        case (int)ScEAConditionBase.ConditionDependencies.And:
                            flagresult &= CondData.Conditions[i].Execute(_dt);
                            break;
                        case (int)ScEAConditionBase.ConditionDependencies.No:
                            flagresult |= !CondData.Conditions[i].Execute(_dt);
                            break;
                        case (int)ScEAConditionBase.ConditionDependencies.Xor:
                            flagresult &= (mFlag == CondData.Conditions[i].Execute(_dt));
                            break;
                    }
                }
            }
            // Example: A (And) false followed by B (Or) true gives false | true = true, which
            // fires the actions when TargetResult is true. Otherwise the check repeats on the next
            // cycle.
            if (flagresult == CondData.TargetResult)
            {
                //成功调用Succeed的Execute
                ExeResult();
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (CondData.Conditions != null && CondData.Conditions.Count > 0)
            {
                for (int i = 0, iEn = CondData.Conditions.Count; i < iEn; i++)
                {
                    CondData.Conditions[i].OnDisable();
                }
            }
            if (CondData.Succeed != null && CondData.Succeed.Count > 0)
            {
                for (int i = 0, iEn = CondData.Succeed.Count; i < iEn; i++)
                { CondData.Succeed[i].OnDisable(); }
            }
        }
    }
}
