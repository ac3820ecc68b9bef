using Bravetec.Util;
using UnityEngine;

namespace Bravetec.QuadSpace
{
    /// <summary>
    /// 受击
    /// </summary>
    public class ScHitInfo:IAstarPooledObject
    {
        /// <summary>
        /// 受击伤害方向
        /// </summary>
        public Vector3 HitDir;
        /// <summary>
        /// 命中点
        /// </summary>
        public Vector3 HitPoint;
        /// <summary>
        /// 受击类型
        /// </summary>
        public ScHitType HitType;
        /// <summary>
        /// 受击附赠状态类型
        /// </summary>
        public ScHitExtraType ExtraType;
        /// <summary>
        /// 直接伤害 ， 0是miss，免疫等,仅仅用于显示伤害，实际伤害不以此为准
        /// </summary>
        public float Hurt;
        /// <summary>
        /// 受击附赠状态的特殊参数
        /// </summary>
        public float SpecialParam;

        /// <summary>
        /// Resets every field when the object goes back to its pool, so a reused instance carries
        /// no data from an earlier hit.
        /// </summary>
        public void OnEnterPool()
        {
            HitDir = Vector3.zero;
            HitPoint = Vector3.zero;
            HitType = ScHitType.SHT_NIL;
            ExtraType = ScHitExtraType.SHT_NIL;
            Hurt = 0;
            SpecialParam = 0;
        }
    }
}
