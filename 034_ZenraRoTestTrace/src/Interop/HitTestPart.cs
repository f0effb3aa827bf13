namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The part of the trace a context menu was opened on.
    /// </summary>
    public enum HitTestPart
    {
        eUnknownPart,
        eHeader,
        eMarkerColumn,
        eOutput
    }
}
