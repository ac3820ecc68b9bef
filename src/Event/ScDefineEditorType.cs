namespace Bravetec.Event
{
    /// <summary>
    /// Fixed UIDs of the editor-driven messages, equal to their ScDefineDisMsgEnum index.
    /// </summary>
    public enum ScDefineEditorType
    {
        ScEditorType_ScreenLockTag = ScDefineDisMsgEnum.SDDM_SCREENLOCAK_MSG,
    }

    /// <summary>
    /// Victory rule types, in the order of ScDefineEventAITypes.sGOETypeValue.
    /// </summary>
    public enum ScGOETypeEnum
    {
        KILL,
        TIME,
    }
}
