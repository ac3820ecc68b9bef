namespace Bravetec.Skill
{
    /// <summary>
    /// How an explosion treats teams (tExplode's friend-damage column): enemies only, friends too,
    /// or every team.
    /// </summary>
    public enum ScExplodeFriendDamage
    {
        SEFD_NO,
        SEFD_YES,
        SEFD_ALL,
    }

    /// <summary>
    /// Damage type ids of the weapon and explosion tables that the code treats specially: BUFF
    /// marks an explosion that only carries a buff and deals no damage of its own.
    /// </summary>
    public enum DAMAGE_TYPE
    {
        BUFF = 99,
    }
}
