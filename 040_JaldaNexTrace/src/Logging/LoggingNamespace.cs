namespace JaldaNex.Trace.Logging
{
    /// <summary>
    /// The namespace JaldaNex.Trace.Logging, which the part's files import; nothing of it is used.
    /// </summary>
    internal static class LoggingNamespace
    {
    }
}
