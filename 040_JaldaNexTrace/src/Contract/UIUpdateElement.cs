namespace JaldaNex.Trace
{
    /// <summary>
    /// The part of the window the host asks to update (OnUIUpdateRequired).
    /// </summary>
    public enum UIUpdateElement
    {
        eUndefined,
        eToolbar,
        eExplorerView,
        eBufferState,
        eMainBufferTimestamp,
        eAnalyseBufferTimestamp
    }
}
