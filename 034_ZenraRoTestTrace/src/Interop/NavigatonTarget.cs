namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Where a history buffer navigation goes.
    /// </summary>
    public enum NavigatonTarget
    {
        eCancel,
        eMoveUp50,
        eMoveDown50,
        eNewestEvent,
        eOldestEvent,
        eReloadViewBuffer,
        eUserDefinedTimestamp
    }
}
