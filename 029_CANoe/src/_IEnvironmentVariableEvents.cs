namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _IEnvironmentVariableEvents_SinkHelper implements. The Guid is the interface ID that
    /// _IEnvironmentVariableEvents_EventProvider looks up; the code gives no DispIds for the
    /// methods.
    /// </summary>
    [ComImport]
    [Guid("4793A122-7008-11D3-8566-00105A3E017B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IEnvironmentVariableEvents
    {
        void OnChange(object value);
        void OnChangeAndTime(object value, int timeHigh, int time);
        void OnChangeAndTimeU(object value, uint timeHigh, uint time);
    }

    /// <summary>
    /// Event interface served by _IEnvironmentVariableEvents_EventProvider. The provider implements
    /// its add_ and remove_ pairs as plain methods, so they stand here as methods; a call on a COM
    /// object cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IEnvironmentVariableEvents), typeof(_IEnvironmentVariableEvents_EventProvider))]
    public interface _IEnvironmentVariableEvents_Event
    {
        void add_OnChange(_IEnvironmentVariableEvents_OnChangeEventHandler handler);
        void remove_OnChange(_IEnvironmentVariableEvents_OnChangeEventHandler handler);

        void add_OnChangeAndTime(_IEnvironmentVariableEvents_OnChangeAndTimeEventHandler handler);
        void remove_OnChangeAndTime(_IEnvironmentVariableEvents_OnChangeAndTimeEventHandler handler);

        void add_OnChangeAndTimeU(_IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler handler);
        void remove_OnChangeAndTimeU(_IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler handler);
    }

    [ComVisible(false)]
    public delegate void _IEnvironmentVariableEvents_OnChangeEventHandler(object value);

    [ComVisible(false)]
    public delegate void _IEnvironmentVariableEvents_OnChangeAndTimeEventHandler(object value, int timeHigh, int time);

    [ComVisible(false)]
    public delegate void _IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler(object value, uint timeHigh, uint time);
}
