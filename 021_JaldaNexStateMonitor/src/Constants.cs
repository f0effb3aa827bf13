namespace JaldaNex.StateMonitor
{
    /// <summary>
    /// Time unit factors.
    /// </summary>
    internal static class Constants
    {
        internal const long NANOSECONDS_PER_MILLISECOND = 1000000L;
    }
}
