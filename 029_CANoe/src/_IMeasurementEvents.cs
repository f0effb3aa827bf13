namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods _IMeasurementEvents_SinkHelper
    /// implements. The Guid is the interface ID that _IMeasurementEvents_EventProvider looks up;
    /// the code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("CD866FB7-44BF-11D3-8538-00105A3E017B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMeasurementEvents
    {
        void OnInit();
        void OnStart();
        void OnStop();
        void OnExit();
    }

    /// <summary>
    /// Event interface served by _IMeasurementEvents_EventProvider. The provider implements its
    /// add_ and remove_ pairs as plain methods, so they stand here as methods; a call on a COM
    /// object cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IMeasurementEvents), typeof(_IMeasurementEvents_EventProvider))]
    public interface _IMeasurementEvents_Event
    {
        void add_OnInit(_IMeasurementEvents_OnInitEventHandler handler);
        void remove_OnInit(_IMeasurementEvents_OnInitEventHandler handler);

        void add_OnStart(_IMeasurementEvents_OnStartEventHandler handler);
        void remove_OnStart(_IMeasurementEvents_OnStartEventHandler handler);

        void add_OnStop(_IMeasurementEvents_OnStopEventHandler handler);
        void remove_OnStop(_IMeasurementEvents_OnStopEventHandler handler);

        void add_OnExit(_IMeasurementEvents_OnExitEventHandler handler);
        void remove_OnExit(_IMeasurementEvents_OnExitEventHandler handler);
    }
}
