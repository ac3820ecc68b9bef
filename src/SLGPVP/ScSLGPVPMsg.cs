/*
 * Message types pushed to the battle by phalanxes. ScSLGPVPMsg carries a world position, a facing,
 * an integer type and an untyped param, and the other classes serve as params. ScBattPhalanx sends
 * ScSLGPVPHpInfo with HI_CHANGED, ScSLGPVPHurtInfo with SRT_HURT, ScSLGPVPState with HC_STATE and
 * a boxed int with SRT_RESTRAINT. A reader must cast param according to type.
 */
using UnityEngine;

namespace Bravetec.SLGPVP
{
    public class ScSLGPVPState
    {
        public int Round;
        /// <summary>
        /// ScBattPhalanx fills two entries: ACamp's HP first and the other camp's HP second.
        /// </summary>
        public float[] CampHps;
        public ScSLGPVPState(int round, float[] camphps)
        {
            Round = round;
            CampHps = camphps;
        }
    }

    public class ScSLGPVPHurtInfo
    {
        public long hurt;
        public int restraint;
        public ScSLGPVPHurtInfo(long _hurt, int _restraint)
        {
            hurt = _hurt;
            restraint = _restraint;
        }
    }

    public class ScSLGPVPHpInfo
{
    public int type;
    public float CurHp;
    public bool IsDefend;
    /// <summary>
    /// ScBattPhalanx sets this when the target phalanx is of carrier type.
    /// </summary>
    public bool IsTank;
    public ScSLGPVPHpInfo(int _type, bool isDefend, bool isTank, float curHp)
    {
        type = _type;
        CurHp = curHp;
        IsDefend = isDefend;
        IsTank = isTank;
    }
}
    public class ScSLGPVPSkillActived
    {
        public int[] hero_base_ids;
        public int max_count;

        public ScSLGPVPSkillActived(int[] _hero_base_ids, int _max_count)
        {
            hero_base_ids = _hero_base_ids;
            max_count = _max_count;
        }
    }
    public class ScSLGPVPSkillRelease
    {
        public Vector3 pos;
        public Vector3 forward;
        public int skill_id;

        public ScSLGPVPSkillRelease(int _skill_id, uint _hero_uid, bool _is_defend)
        {

        }
    }

    public class ScSLGPVPMsg
    {
        public Vector3 pos;
        public Vector3 forward;
        public int type;
        public object param;

        /// <summary>
        /// Leaves every field at its default value.
        /// </summary>
        public ScSLGPVPMsg()
        {

        }

        public ScSLGPVPMsg(Vector3 _pos, Vector3 _forward, int _type, object _param)
        {
            pos = _pos;
            forward = _forward;
            type = _type;
            param = _param;
        }
    }
}
