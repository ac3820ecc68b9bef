namespace Bravetec.Unit
{
    /// <summary>
    /// A building's state, sent to the client as its AnimState.
    /// </summary>
    public enum ScUnitState
    {
        US_BULID,
        US_DIE,
        US_BULID_END,
    }

    /// <summary>
    /// Attribute slots of a unit's buff-affect attributes; the values match
    /// ScDefineSkillTypes.BuffAffectType.
    /// </summary>
    public enum ScUAttrType
    {
        UAT_RECON_RANGE = 3,
    }
}
