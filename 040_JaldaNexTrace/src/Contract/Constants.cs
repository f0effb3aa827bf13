namespace JaldaNex.Trace
{
    /// <summary>
    /// Window messages the trace window reads.
    /// </summary>
    internal static class Constants
    {
        internal const int WM_KEYDOWN = 0x0100;
        internal const int WM_KEYUP = 0x0101;
    }
}
