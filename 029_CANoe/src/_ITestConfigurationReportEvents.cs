namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _ITestConfigurationReportEvents_SinkHelper implements. The Guid is the interface ID that
    /// _ITestConfigurationReportEvents_EventProvider looks up; the code gives no DispIds for the
    /// methods.
    /// </summary>
    [ComImport]
    [Guid("840961AD-15FB-45B7-8493-C0AC2DE5C5D3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITestConfigurationReportEvents
    {
        void OnGenerated(bool success, string sourceFullName, string generatedFullName);
    }

    /// <summary>
    /// Event interface of TestConfigurationReportClass and of
    /// _ITestConfigurationReportEvents_EventProvider. The coclass declares no event members and a
    /// ComImport class has to implement every member of its interfaces, so none stands here; the
    /// provider's add_ and remove_ methods are reached only inside this library.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITestConfigurationReportEvents), typeof(_ITestConfigurationReportEvents_EventProvider))]
    public interface _ITestConfigurationReportEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _ITestConfigurationReportEvents_OnGeneratedEventHandler(bool success, string sourceFullName, string generatedFullName);
}
