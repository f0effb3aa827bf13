namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// Whether and how the replay breaks at a time.
    /// </summary>
    public enum BreakpointHandlingMode
    {
        NoBreak,
        BreakAbsolute,
        BreakRelative
    }
}
