/*
 * Carries one skill's presentation data (positions, direction, size, speed, bound unit and effect
 * id) as a message tagged with an entity uid and the skill-message dispose type, and it reports
 * that it may not be overwritten.
 */
using Bravetec;

namespace Bravetec.Skill
{
	public class ScSKillMsg: IScMsgBase
	{
		private int mUID;
		
		
		public UnityEngine.Vector3 Pos;
		public UnityEngine.Vector3 Dir;
		public UnityEngine.Vector3 TargetPos;
		public float size;
		public bool isImmediately = false;
		public bool Hitting = false;
		public float Speed = 0f;
		public int BindUnitID = -1;
		public int EffectID;		
	
		#region implements IScMsgBase
		public void SetEntityUID(int uid)
		{
			mUID = uid;
		}
		
		public int GetEntityUID()
		{
			return mUID;
		}
		
		public ScDefineDisMsgEnum GetDisposeType()
		{
			return ScDefineDisMsgEnum.SDDM_SKILL_MSG;
		}
		
		public bool EnableOverwirte()
		{
			return false;
		}
		#endregion
	}
}
