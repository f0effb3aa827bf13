namespace JaldaNex.Trace.TraceRecords
{
    /// <summary>
    /// The namespace JaldaNex.Trace.TraceRecords, which the part's files import; nothing of it is used.
    /// </summary>
    internal static class TraceRecordsNamespace
    {
    }
}
