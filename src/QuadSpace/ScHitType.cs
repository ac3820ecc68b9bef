namespace Bravetec.QuadSpace
{
    /// <summary>
    /// SHT_NIL is 0, so a default field reads as no hit type.
    /// </summary>
    public enum ScHitType
    {
        SHT_NIL,
        /// <summary>
        /// 点爆炸
        /// </summary>
        SHT_POINT,
        /// <summary>
        /// 穿透爆炸
        /// </summary>
        SHT_DIFFRAC,
        /// <summary>
        /// 火焰爆炸
        /// </summary>
        SHT_FIRE,
        /// <summary>
        /// 地雷爆炸（特殊，伤害耦合在地雷爆炸数据中。）
        /// </summary>
        SHT_SPECIALMINE,
    }
}
