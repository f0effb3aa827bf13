namespace JaldaNex.Trace
{
    /// <summary>
    /// Where a buffer navigation moves the view buffer.
    /// </summary>
    public enum NavigatonTarget
    {
        eCancel,
        eOldestEvent,
        eNewestEvent,
        eMoveUp50,
        eMoveDown50,
        eUserDefinedTimestamp,
        eReloadViewBuffer
    }
}
