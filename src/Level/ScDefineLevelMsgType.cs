namespace Bravetec.Level
{
    /// <summary>
    /// Fixed UIDs of the level's event messages, equal to their ScDefineDisMsgEnum index.
    /// </summary>
    public enum ScDefineEvntMsgType
    {
        SDEM_EVENT_GUIDE = ScDefineDisMsgEnum.SDDM_ACTIVE_GUIDE_MSG,
        SDEM_EVENT_ACTIVE_RAGIONUPDATE = ScDefineDisMsgEnum.SDDM_RAGION_UPDATE_MSG,
        SDEM_EVENT_HINT = ScDefineDisMsgEnum.SDDM_ACTIVE_BATTLEHINT_MSG,
    }

    public enum ScDefineBattleMsgType
    {
        SDDM_BATTLE_PRODUCTION_START = ScDefineDisMsgEnum.SDDM_PRODUCTION_START_MSG,
    }
}
