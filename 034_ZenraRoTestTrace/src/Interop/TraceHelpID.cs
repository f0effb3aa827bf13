namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Help topics of the test trace window (ITestTraceHostApplication.ShowHelp).
    /// </summary>
    public enum TraceHelpID
    {
        TraceOverview,
        TraceExplorer,
        PredefinedFilterView,
        SearchView,
        ConfigDlgGeneral,
        ConfigDlgColumns,
        ConfigDlgBuffer,
        ConfigDlgView
    }
}
