namespace JaldaNex.Trace
{
    /// <summary>
    /// The order of the signals of an event.
    /// </summary>
    public enum TraceSignalSortCriteria
    {
        Default,
        Name,
        StartBit
    }
}
