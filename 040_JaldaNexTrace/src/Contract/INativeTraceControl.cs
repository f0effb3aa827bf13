namespace JaldaNex.Trace
{
    /// <summary>
    /// The native trace window that the host hands to the managed frame
    /// (TraceViewController.AdviseNativeTraceControl): its services.
    /// </summary>
    public interface INativeTraceControl
    {
        ITraceHostApplication TraceHostApplication { get; }
        INativeTraceSearchService TraceSearchService { get; }
        INativeTraceFilterService TraceFilterService { get; }
        INativeTraceConfigurationService TraceConfigurationService { get; }
    }
}
