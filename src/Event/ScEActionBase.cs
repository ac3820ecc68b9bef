/*
 * Provides the base for event actions and two actions built on it. An owning event calls
 * BindEvent, which stores that event in mEvent and then runs Start, so Start overrides can reach
 * the event manager. Execute is then called with a time step and returns true once the action is
 * finished. OnDisable runs when the event group is disabled. Awake is a separate hook, which the
 * collection action uses to subscribe to unit creation.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Bravetec.Battle;
using Bravetec.Level;

namespace Bravetec.Event
{
    //事件行为执行基类
    [Serializable]
    public class ScEActionBase
    {
        public long ActionID;

        /// <summary>
        /// 绑定执行依赖对象
        /// </summary>
        /// <param name="_event"></param>
        public void BindEvent(ScEventBase _event)
        {
            mEvent = _event;
            Start();
        }

        /// <summary>
        /// unity 方式调用 一次性
        /// </summary>
        public virtual void Awake()
        {

        }

        /// <summary>
        /// 非unity 方式 一次性
        /// </summary>
        protected virtual void Start()
        {

        }

        /// <summary>
        /// 返回是否Action完成。如果不需要后续循环执行，就返回true	
        /// </summary>
        /// <param name="_dt">stpe time</param>
        /// <returns>Action是否完成</returns>
        public virtual bool Execute(float _dt)
        {
            // The base action finishes on its first call.
            return true;
        }


        /// <summary>
        /// 事件组被禁用时调用的函数
        /// </summary>
        public virtual void OnDisable()
        {

        }

        /// <summary>
        /// This is null until BindEvent runs, and Start overrides and Execute dereference it, so
        /// binding must come first.
        /// </summary>
        protected ScEventBase mEvent = null;
    }

    #region 一些浮动的剧情控制
    /// <summary>
    /// 开关指定事件表
    /// </summary>
    [Serializable]
    public class ScEA_ActiveOrInactiveEvent : ScEActionBase
    {
        public string EventName = string.Empty;
        public bool EnableActive = true;
        public string StartHint = string.Empty;               //显示剧情字幕

        private ScEventBase mTargetEvent = null;


        /// <summary>
        /// One message object is reused for every hint this action sends; only its text is
        /// overwritten.
        /// </summary>
        ScLevelHintMsg hintMsg = new ScLevelHintMsg();

        protected override void Start()
        {
            base.Start();
            mTargetEvent = mEvent.Mgr.Dataset.GetTagEvent(EventName);
            
        }

        public override bool Execute(float _dt)
        {
            // If the tag named no event, this returns false, so the action still counts as
            // unfinished.
            if (mTargetEvent == null)
                return false;

            if (EnableActive)
                mTargetEvent.ActiveEvent();
            else
                mTargetEvent.InactiveEvent();

            if (StartHint != string.Empty)
            {
                hintMsg.mCommand.battleHint = StartHint;
                mEvent.Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
            }
            // After toggling the target and sending the optional hint, the action reports that it
            // has finished.
            return true;

        }

        public override void OnDisable()
        {
            mTargetEvent = null;
        }
    }
    #endregion
    #region 以下为对单位状态/属性变化的相关行为执行	
    public class ScEA_UnitEvent_Collection : ScEActionBase
    {
        public string unitTag = string.Empty;
        public double durationTime = 0;
        public string StartHint = string.Empty;
        public string EndHint = string.Empty;


        /// <summary>
        /// Filled by CreateUnitListener, which unsubscribes after its first match, so this list
        /// holds at most one unit.
        /// </summary>
        private List<Unit.ScUnit> mTargets = new List<Unit.ScUnit>();

        public override void Awake()
        {
            Unit.ScUnitMgr.CreateHandle += new Unit.ScUnitMgr.CreateUnitCallBack(CreateUnitListener);

        }

        protected override void Start()
        {
            base.Start();

        }

        public override bool Execute(float _dt)
        {
            for (int i = 0; i < mTargets.Count; ++i)
            {
                Unit.ScSoldierAttribute soldier = mTargets[i].SoldierAttribute;
                if (soldier != null)
                {
                    soldier.OnEventAction((float)durationTime, EndHint);

                    //Hint提示
                    if (StartHint != string.Empty)
                    {
                        ScLevelHintMsg hintMsg = new ScLevelHintMsg();
                        hintMsg.mCommand.battleHint = StartHint;
                        mEvent.Mgr.GetRoot().Sc2Cs.Collect(hintMsg);
                    }
                }
            }
            // This never reports completion, so the duration action and the start hint repeat on
            // every call until the event group is disabled.
            return false;
        }

        public override void OnDisable()
        {
            Unit.ScUnitMgr.CreateHandle -= CreateUnitListener;
            mTargets.Clear();
            // After OnDisable the list is null, so running Execute again would throw.
            mTargets = null;
        }

        //往Action 添加单位对象进来操作
        private void CreateUnitListener(Unit.ScUnit unit, string tag)
        {
            // This is a substring match on the created unit's tag; an empty unitTag matches any
            // unit.
            if (tag.Contains(unitTag))
            {
                mTargets.Add(unit);
                Unit.ScUnitMgr.CreateHandle -= CreateUnitListener;
            }
        }

    }


    #endregion
}
