namespace JaldaNex.StateMonitor.Controls.Navigation
{
    /// <summary>
    /// The direction of a value search.
    /// </summary>
    internal enum SearchDirection
    {
        Forward,
        Backward
    }
}
