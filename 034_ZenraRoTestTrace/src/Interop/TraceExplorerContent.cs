namespace ZenraRo.TestTrace
{
    /// <summary>
    /// What the explorer panel shows.
    /// </summary>
    public enum TraceExplorerContent
    {
        PredefinedFilterView,
        SearchView
    }
}
