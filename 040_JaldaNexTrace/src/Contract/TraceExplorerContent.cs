namespace JaldaNex.Trace
{
    /// <summary>
    /// The views of the Trace Explorer panel.
    /// </summary>
    public enum TraceExplorerContent
    {
        AnalysisFilterView,
        DetailView,
        DifferenceView,
        PredefinedFilterView,
        SearchView,
        StatisticView
    }
}
