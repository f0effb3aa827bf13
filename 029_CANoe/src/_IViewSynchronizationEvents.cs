namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _IViewSynchronizationEvents_SinkHelper implements. The Guid is the interface ID that
    /// _IViewSynchronizationEvents_EventProvider looks up; the code gives no DispIds for the
    /// methods.
    /// </summary>
    [ComImport]
    [Guid("DF8ABAE7-2A2F-442E-A37D-AB7DDB974BD7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IViewSynchronizationEvents
    {
        void OnSynchronizationEnabled();
        void OnSynchronizationDisabled();
        void OnSetTime(int timeHigh, int time);
        void OnSetTimeNS(int timeHigh, int time);
    }

    /// <summary>
    /// Event interface of ViewSynchronizationClass and of
    /// _IViewSynchronizationEvents_EventProvider. The coclass declares no event members and a
    /// ComImport class has to implement every member of its interfaces, so none stands here; the
    /// provider's add_ and remove_ methods are reached only inside this library.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IViewSynchronizationEvents), typeof(_IViewSynchronizationEvents_EventProvider))]
    public interface _IViewSynchronizationEvents_Event
    {
    }
}
