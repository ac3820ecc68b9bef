namespace Bravetec.SLGPVP
{
    /// <summary>
    /// Phalanx types with a display role. The other types are 1 rifle, 2 sniper, 3 RPG, 7 MG tower
    /// and 8 cannon; 4 matches the literal tests PhalanxType == 4 in ScSLGPVPBattle.
    /// </summary>
    public enum ScSLGPhalanxType
    {
        SPT_CARRIER = 4,
        SPT_LEFTFLAT = 5,
        SPT_RIGHTFLAT = 6,
    }

    /// <summary>
    /// ScArmy.ArmyType codes that ScBattPhalanx.InsPhalanx shows in a special way; every other code
    /// is a plain soldier. SAT_BUILD uses MGLayout (the MG tower, type 7) and SAT_TOWER uses
    /// PLayout (the cannon, type 8), so they take those numbers.
    /// </summary>
    public enum ScSLGArmyType
    {
        SAT_BUILD = 7,
        SAT_TOWER = 8,
        SAT_COMMANDO = 9,
        SAT_SKIN = 10,
    }

    /// <summary>
    /// ScSLGPVPMsg.type values pushed by ScBattPhalanx, the same numbers as ScSPMsgType.
    /// </summary>
    public enum ScSLGPVPDisMsgType
    {
        SRT_HURT = 0,
        HI_CHANGED = 1,
        SRT_RESTRAINT = 2,
        HC_STATE = 3,
    }
}
