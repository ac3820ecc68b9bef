/*
 * Defines condition actions that the event system polls through Execute, each returning true while
 * its test holds. Start runs when the action is bound to its event and caches a battle, event or
 * unit manager reached through mEvent.Mgr; Execute then reads that cached reference on every step.
 * OnDisable clears the cached reference in the two conditions that hold an event or a unit. The
 * unit-living condition instead captures its unit from the static ScUnitMgr.CreateHandle, so its
 * Awake must run before that unit spawns.
 */
using UnityEngine;
using System;
using Bravetec.Unit;
using Bravetec.Battle;

namespace Bravetec.Event
{
	/// <summary>
	/// 容纳条件类型的Action
	/// 本身返回 bool 用来判断是否生效
	/// </summary>
	[Serializable]
	public class ScEAConditionBase : ScEActionBase
	{
        public long Dependencies;

        /// <summary>
        /// How a condition joins the ones before it (ELA_ConditionAction folds them in order).
        /// </summary>
        public enum ConditionDependencies
        {
            Or,
            And,
            No,
            Xor,
        }

	}
	
	/// <summary>
	/// 时间条件检查
	/// 游戏时间到达指定值时(或大于) 返回true
	/// </summary>
	[Serializable]
	public class ScEACond_Time : ScEAConditionBase
	{
		private ScBattle battle;
        public double TargetTime = 0;

		protected override void Start ()
		{
			base.Start ();
			battle = mEvent.Mgr.GetRoot().Battle;
		}
		
		public override bool Execute (float _dt)
		{
			// With TargetTime 30, this gives false at 29.9 and true from 30.0 on.
			if( battle.ElapsedTime >= TargetTime )
				return true;
			return false;
		}
		
		public override void OnDisable ()
		{
			
		}
	}
	

	//事件完成检测
	[Serializable]
	public class ScEACond_CheckEventDone : ScEAConditionBase
	{
		public string TargetTagEventName;
		private ScEventBase mTargetEvent = null;
		
		protected override void Start ()
		{
			base.Start ();
			mTargetEvent = mEvent.Mgr.Dataset.GetTagEvent( TargetTagEventName );
		}
		
		public override bool Execute (float _dt)
		{
			// A tag that named no event at Start leaves this null, and the lookup is never
			// retried, so the condition then stays false.
			if( mTargetEvent == null )
				return false;
			
			return mTargetEvent.IsDone;
		}
		
		public override void OnDisable ()
		{
			mTargetEvent = null;
		}
	}
	

#region 战役相关的一些条件判断
	/// <summary>
	/// 检测单位存活
	/// </summary>
	[Serializable]
	public class ScEACond_MonitorUnitIsLiving : ScEAConditionBase
	{
		public string TargetUnitTag;
		
		private Unit.ScUnit mTarget = null;

        private void CreateUnitListener(Unit.ScUnit unit, string tag)
        {
            // This is a substring match: "Boss" also matches "Boss_2", and an empty TargetUnitTag
            // matches the first unit created. Only the first match is kept, because the handler
            // unsubscribes itself.
            if (tag.Contains(TargetUnitTag))
            {
                mTarget = unit;
                Unit.ScUnitMgr.CreateHandle -= CreateUnitListener;
            }
        }

        public override void Awake()
        {
            Unit.ScUnitMgr.CreateHandle += CreateUnitListener;
        }

		public override bool Execute (float _dt)
		{
			
			// Before a unit is captured this also returns false, so a unit that has not spawned
			// reads the same as a dead one.
			if( mTarget == null || mTarget.isDestroy() ||
                mTarget.UnitAttribute.IsDead)
				return false;

		    return true;	
		}
		
		public override void OnDisable ()
		{
			mTarget = null;
		}
	}
	
	//检测到达路径 - 有可能不需要执行至最后一个路点就可触发
	[Serializable]
	public class ScEACond_UnitIsArrived: ScEAConditionBase
	{
		public string TargetUnitTag;
		public double TagetPoint_x;
		public double TagetPoint_y;
		public double TagetPoint_z;
		public double Radius;
		
		private QuadSpace.ScQuadRect mRect = new QuadSpace.ScQuadRect();
		private Unit.ScUnitMgr unitMgr = null;
		private ScUnitFilter.ScUnitFiltParam mFParam = new ScUnitFilter.ScUnitFiltParam();
		
		protected override void Start ()
		{
			// The search area is a square centred on the target's x and z with a side of twice
			// Radius, and y is not used; Radius 3 gives a 6 by 6 square.
			mRect.SetPos((float)TagetPoint_x, (float)TagetPoint_z);
			mRect.SetScale((float)Radius * 2.0f , (float)Radius * 2.0f );
			unitMgr = mEvent.Mgr.GetRoot().UnitMgr;
		}

		public override bool Execute (float _dt)
		{
			Unit.ScUnit unit = unitMgr.Filter.SearchNearsetUnit(ref mRect , mFParam.AddFP_UnitFiltTag( TargetUnitTag ).AddFP_FiltAllTeam() );
			if( unit != null )
			{
				unitMgr.OnUnitArrived( unit );
				return true;
			}
			
			return false;
		}
		
		public override void OnDisable ()
		{
			
		}
		
	}
	
	//包含特殊兵力检测 返回值
	//当战役有指定的特殊兵力时 事件组做出对应的改变
	[Serializable]
	public class ScEACond_HaveSpecialArmy : ScEAConditionBase
	{
		public double mSpecialArmy;
		private ScBattle battleMgr = null;
		
		protected override void Start ()
		{
			base.Start ();
			battleMgr = mEvent.Mgr.GetRoot().Battle;
		}
		
		public override bool Execute (float _dt)
		{
			ScBattleStartInfo startInfo = battleMgr.startInfo;
			// Returns true as soon as any selected army entry equals mSpecialArmy; an empty list
			// gives false.
			for( int i=0; i< startInfo.selectedArmyList.Count;++i)
			{
				if( startInfo.selectedArmyList[i] == mSpecialArmy )
				{
					//根据此特殊兵力做出相应的剧情组安排
					return true;
				}
			}
			
			return false;
		}
		
		public override void OnDisable ()
		{
			
		}
	}	
#endregion	
}
