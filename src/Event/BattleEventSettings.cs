/*
 * Counts unit deletions by unit tag during a battle and lets a listener react to each one. The
 * constructor subscribes OnUnitDelete to the static ScUnitMgr.DeleteHandle. Each deletion updates
 * mBattleInfo and then calls OnEventCheck, so the check sees the new count. Clear must run before
 * the object is dropped, or the static event keeps calling it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bravetec.Event
{ 
	//事件条件监视设置
	//目前用来监视战局里面的单位存活状况
	public class BattleEventSettings 
	{
		public delegate void EventCheck (BattleEventSettings battleSettings);
		private Dictionary<string, System.Object> mBattleInfo = new Dictionary<string, System.Object>();
		private ScEventMgr eventMgr;
		public Dictionary<string, System.Object> BattleSettingInfo
		{
			get{ return mBattleInfo;}
		}
		public EventCheck OnEventCheck = null;
		public BattleEventSettings( ScEventMgr entMgr )
		{
			eventMgr = entMgr;
			Unit.ScUnitMgr.DeleteHandle += new Unit.ScUnitMgr.DeleteUnitCallBack(OnUnitDelete);          			
		}
		
		public float BattleElapseTime()
		{
			return eventMgr.GetRoot().Battle.ElapsedTime;
		}
		
		//消灭单位回调
		public void OnUnitDelete( Unit.ScUnit unit,string tag)
		{
			Debug.Log("Delete unit:"+tag);
            // Counting uses unit.Tag, while the tag argument is only logged; untagged units are
            // not counted but still trigger OnEventCheck.
            if (unit.Tag != "")
            {
                if (mBattleInfo.ContainsKey(unit.Tag))
                {
                    System.Object obj= 0;
                    if( mBattleInfo.TryGetValue(unit.Tag,out obj))
                    {
                        // Counts are boxed ints: the first deletion of tag "A" adds 1, and the
                        // second reads 1 and writes 2.
                        int value = (int)obj + 1;
                        mBattleInfo[unit.Tag] = value;
                    }
                }
                else
                {
                    mBattleInfo.Add(unit.Tag , 1);
                }
            }
            if (OnEventCheck != null)
            {
                OnEventCheck(this);
            }
            
		}
		
        public void Clear()
        {
            mBattleInfo.Clear();
            // A new delegate for the same method and target compares equal, so this removes the
            // constructor's subscription.
            Unit.ScUnitMgr.DeleteHandle -= new Unit.ScUnitMgr.DeleteUnitCallBack(OnUnitDelete); 	
        }

	}
}
