namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The native test trace control: hands the managed side its services
    /// (TestTraceViewController.AdviseNativeTraceControl). Implemented by the host.
    /// </summary>
    public interface INativeTestTraceControl
    {
        ITestTraceHostApplication TestTraceHostApplication { get; }
        INativeTestTraceSearchService TraceSearchService { get; }
        INativeTestTraceFilterService TraceFilterService { get; }
        INativeTestTraceConfigurationService TraceConfigurationService { get; }
    }
}
