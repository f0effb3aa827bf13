namespace JaldaNex.Trace
{
    /// <summary>
    /// The help topics of the trace window the host shows.
    /// </summary>
    public enum TraceHelpID
    {
        TraceOverview,
        TraceExplorer,
        SearchView,
        AnalysisFilterView,
        PredefinedFilterView,
        ConfigDlgGeneral,
        ConfigDlgColumns,
        ConfigDlgBuffer,
        ConfigDlgView,
        ConfigDlgManageColumnLayouts
    }
}
