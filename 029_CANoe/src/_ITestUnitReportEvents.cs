namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _ITestUnitReportEvents_SinkHelper implements. The Guid is the interface ID that
    /// _ITestUnitReportEvents_EventProvider looks up; the code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("C36F463D-B9FF-4E16-A2C0-B1964C8421FA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITestUnitReportEvents
    {
        void OnGenerated(bool success, string sourceFullName, string generatedFullName);
    }

    /// <summary>
    /// Event interface of TestUnitReportClass and of _ITestUnitReportEvents_EventProvider. The
    /// coclass declares no event members and a ComImport class has to implement every member of its
    /// interfaces, so none stands here; the provider's add_ and remove_ methods are reached only
    /// inside this library.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITestUnitReportEvents), typeof(_ITestUnitReportEvents_EventProvider))]
    public interface _ITestUnitReportEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _ITestUnitReportEvents_OnGeneratedEventHandler(bool success, string sourceFullName, string generatedFullName);
}
