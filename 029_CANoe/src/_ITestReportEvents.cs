namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods _ITestReportEvents_SinkHelper
    /// implements. The Guid is the interface ID that _ITestReportEvents_EventProvider looks up; the
    /// code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("02B511AB-85FC-45C1-A971-7D81B7E7C4A0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITestReportEvents
    {
        void OnReportGenerated(bool success, string sourceFullName, string generatedFullName);
    }

    /// <summary>
    /// Event interface of TestReportClass and of _ITestReportEvents_EventProvider. The coclass
    /// declares no event members and a ComImport class has to implement every member of its
    /// interfaces, so none stands here; the provider's add_ and remove_ methods are reached only
    /// inside this library.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITestReportEvents), typeof(_ITestReportEvents_EventProvider))]
    public interface _ITestReportEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _ITestReportEvents_OnReportGeneratedEventHandler(bool success, string sourceFullName, string generatedFullName);
}
