using Bravetec.QuadSpace;
using System.Collections.Generic;
using UnityEngine;

namespace Bravetec.Unit
{
    /// <summary>
    /// 不同类型单位消息，需按需求进行拆分(基本类)
    /// </summary>
    public class ScUnitMsg : IScMsgBase
    {
        /// <summary>
        /// 单位唯一标识
        /// </summary>
        private int mUID;
        /// <summary>
        /// Only SDDM_UNIT_MSG is kept. Every message is queued rather than overwritten, since
        /// EnableOverwirte returns false.
        /// </summary>
        public bool isImmediately;
        /// <summary>
        /// 坐标
        /// </summary>
        public Vector3 Pos;
        /// <summary>
        /// 方向
        /// </summary>
        public Vector3 Dir;
        /// <summary>
        /// 方向目标
        /// </summary>
        public Vector3 TargetDir;
        /// <summary>
        /// 大小
        /// </summary>
        public float Scale;
        /// <summary>
        /// 速度
        /// </summary>
        public float Speed;
        /// <summary>
        /// (一般)动画状态
        /// </summary>
        public int AnimState;
        /// <summary>
        /// 高级动画状态
        /// </summary>
        public int AdvancedAnimState;
        /// <summary>
        /// 队伍ID
        /// </summary>
        public int TeamId;
        /// <summary>
        /// 血量
        /// </summary>
        public float HP;
        /// <summary>
        /// Filled every frame from the soldier's bonus-adjusted max HP.
        /// </summary>
        public float maxHP;

        public float StateTime;
        public float StateDuration;
        /// <summary>
        /// 设置实体UID
        /// </summary>
        /// <param name="uid"></param>
        public void SetEntityUID(int uid)
        {
            mUID = uid;
        }

        /// <summary>
        /// 获取实体UID
        /// </summary>
        /// <returns></returns>
        public int GetEntityUID()
        {
            return mUID;
        }

        /// <summary>
        /// 获取处理消息类型。
        /// </summary>
        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_UNIT_MSG;
        }

        /// <summary>
        /// 消息是否需要覆盖式刷新，若为false，则ScDefineDisMsgEnum.SDDM_UNIT_MSG类型消息，每次消息都会加入缓存。若为true，则每次会用最后一个覆盖
        /// </summary>
        /// <returns></returns>
        public bool EnableOverwirte()
        {
            return false;
        }



        //////////////扩展区//////////////

        /// <summary>
        /// 击中类型(硬编码，针对物件和建筑)
        /// </summary>
        public int HitMode = 1;

        /// <summary>
        /// 击中时调用其他程序时的信息
        /// </summary>
        public List<ScHitInfo> HitInfos = new List<ScHitInfo>();

        /// <summary>
        /// Lists are created with each message and hold the hit and skill data collected for that
        /// frame.
        /// </summary>
        public List<int> SkillLuanchInfos = new List<int>();
    }
}
