namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods _IApplicationEvents_SinkHelper
    /// implements. The Guid is the interface ID that _IApplicationEvents_EventProvider looks up;
    /// the code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("CD866FB4-44BF-11D3-8538-00105A3E017B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IApplicationEvents
    {
        void OnOpen(string fullName);
        void OnQuit();
    }

    /// <summary>
    /// Event interface served by _IApplicationEvents_EventProvider. The provider implements its
    /// add_ and remove_ pairs as plain methods, so they stand here as methods; a call on a COM
    /// object cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IApplicationEvents), typeof(_IApplicationEvents_EventProvider))]
    public interface _IApplicationEvents_Event
    {
        void add_OnOpen(_IApplicationEvents_OnOpenEventHandler handler);
        void remove_OnOpen(_IApplicationEvents_OnOpenEventHandler handler);

        void add_OnQuit(_IApplicationEvents_OnQuitEventHandler handler);
        void remove_OnQuit(_IApplicationEvents_OnQuitEventHandler handler);
    }

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnOpenEventHandler(string fullName);
}
