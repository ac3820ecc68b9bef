/*
 * Builds, once in the static constructor, the ordered list of message types that are dispatched
 * outward. ScDisDaCenter creates one handler slot per entry and casts each slot index to
 * ScDefineDisMsgEnum, so a type's position here is its dispatch index. Adding, removing or
 * reordering entries shifts every later slot.
 */
using System;
using System.Collections.Generic;
using Bravetec.Unit;
using Bravetec.Level;
using Bravetec.Skill;
using Bravetec.Battle;
using Bravetec.Player;
using Bravetec.Event;

namespace Bravetec
{
	public class ScDefineDisMsgTypes
	{
		// 需要外部派发的msg类型
		public static List<Type> MsgTypes;
		
		static ScDefineDisMsgTypes() {
			List<Type> _list = new List<Type>();
			_list.Add(typeof(ScCreateUnitMsg));
			
			_list.Add(typeof(ScUnitMsg));
			
			_list.Add(typeof(ScCreateSkillMsg));
			
			_list.Add(typeof(ScSkill));
			
			_list.Add(typeof(ScGlobalLevelMsg));
			
			_list.Add(typeof(ScBattleInfoMsg));
			
			_list.Add(typeof(ScPlayerInfoMsg));
			
			_list.Add(typeof(ScBattleInitMsg));
			
			_list.Add(typeof(ScBattleStatusMsg));
			
			_list.Add(typeof(ScBattleUpdateMsg));
			
			_list.Add(typeof(ScBattleDropMsg));
			
			_list.Add(typeof(ScPlayerUpdateMsg));
			
			_list.Add(typeof(ScDropUpdateMsg));
			
			_list.Add(typeof(ScCastSkillMsg));
			
			_list.Add(typeof(ScLevelGuideMsg));
			
			_list.Add(typeof(ScRagionUpdateMsg));
			
			_list.Add(typeof(ScLevelHintMsg));
			
			_list.Add(typeof(ScProductionStartMsg));
			
			_list.Add(typeof(ScLockStatusMsg));
			
			MsgTypes = _list;
		}
	}
}
