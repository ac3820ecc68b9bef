using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Bravetec
{
/// <summary>
/// 调度中心:
/// 	根据渲染逻辑划分的主调度中心
/// 	
/// </summary>
	public class ScDisDaCenter : IScMsgDispose
	{
		// 派发回调类型
		public delegate void DisposeMsgHandle(ScDefineDisMsgEnum tenum, IScMsgBase msg);
		
		// 派发的回调
		private List<DisposeMsgHandle> mDisposeHandles = null;
		
		/// <summary>
		/// Makes one empty handler slot per registered message type, so that indexing by the enum
		/// value is in range.
		/// </summary>
		public ScDisDaCenter() {
			mDisposeHandles = new List<DisposeMsgHandle>();
			
			for (int i=0,size = ScDefineDisMsgTypes.MsgTypes.Count; i<size; ++i) {
				mDisposeHandles.Add(null);
			}
		}
		
		public void Clear() {
			// This drops every handler but keeps one empty slot per message type, so later Add,
			// Sub or Dispose calls still index in range.
			for (int i=0,size=mDisposeHandles.Count; i<size; ++i) {
				mDisposeHandles[i] = null;
			}
		}
		
		public void AddDisposeHandle(ScDefineDisMsgEnum tenum, DisposeMsgHandle handle) {
			if (handle == null || mDisposeHandles == null) return;
			
			int index = (int)tenum;
			// Handlers for one message type are chained into a single multicast delegate. Adding
			// the same handler twice makes it run twice.
			if (mDisposeHandles[index] == null)
				mDisposeHandles[index] = handle;
			else
				mDisposeHandles[index] += handle;
		}
		
		public void SubDisposeHandle(ScDefineDisMsgEnum tenum, DisposeMsgHandle handle) {
			if (handle == null || mDisposeHandles == null) return;
			
			int index = (int)tenum;
			if (mDisposeHandles[index] == null) return;
			
			mDisposeHandles[index] -= handle;
		}
		
		/// <summary>
		/// 派发 msg;
		/// 以 msg 类型 为 流；
		/// 顺序不重要
		/// 优先级为  unitmsg > script skill > …… > 技能逻辑 > system 逻辑;
		/// 大->小 为 同类型派发多次;
		/// </summary>
		/// 派发效率已经可以满足了之后确认一次
		private Stack<IScMsgBase> _tmp_mls = null;
		/// <summary>
		/// Walks message types in list order. Each message is popped before its handler runs, so
		/// messages are used up and handled last-in first-out. A type with no handler keeps its
		/// messages in the stream.
		/// </summary>
		public void DisposeMsg(ScMsgSteam stream) {
			if (stream == null || stream.MsgPack.Length == 0) return;
			
			ScDefineDisMsgEnum _tmpType;
			DisposeMsgHandle _tmpHandle = null;
			for (int i=0,size=ScDefineDisMsgTypes.MsgTypes.Count; i<size; ++i) {
				_tmpType = (ScDefineDisMsgEnum)i;
				_tmpHandle = mDisposeHandles[i];
				if (_tmpHandle == null) continue;
				_tmp_mls = stream.MsgPack[i];
				while (_tmp_mls.Count != 0) {
					_tmpHandle(_tmpType, _tmp_mls.Pop());
				}
			}
			
			_tmpHandle = null;
			_tmp_mls = null;
		}
	}
}
