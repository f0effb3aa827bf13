namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _IApplicationSocketEvents_SinkHelper implements. The Guid is the interface ID that
    /// _IApplicationSocketEvents_EventProvider looks up; the code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("3AD52BF6-800A-45CF-867E-D7AE77E32F08")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IApplicationSocketEvents
    {
        void OnBusRegistry(int A_1, int A_2, object A_3);
        void OnFBlockList(int A_1, int A_2, object A_3);
    }

    /// <summary>
    /// Event interface served by _IApplicationSocketEvents_EventProvider. The provider implements
    /// its add_ and remove_ pairs as plain methods, so they stand here as methods; a call on a COM
    /// object cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IApplicationSocketEvents), typeof(_IApplicationSocketEvents_EventProvider))]
    public interface _IApplicationSocketEvents_Event
    {
        void add_OnBusRegistry(_IApplicationSocketEvents_OnBusRegistryEventHandler handler);
        void remove_OnBusRegistry(_IApplicationSocketEvents_OnBusRegistryEventHandler handler);

        void add_OnFBlockList(_IApplicationSocketEvents_OnFBlockListEventHandler handler);
        void remove_OnFBlockList(_IApplicationSocketEvents_OnFBlockListEventHandler handler);
    }

    [ComVisible(false)]
    public delegate void _IApplicationSocketEvents_OnBusRegistryEventHandler(int A_1, int A_2, object A_3);

    [ComVisible(false)]
    public delegate void _IApplicationSocketEvents_OnFBlockListEventHandler(int A_1, int A_2, object A_3);
}
