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
        void OnChange(object A_1);
        void OnChangeAndTime(object A_1, int A_2, int A_3);
        void OnChangeAndTimeU(object A_1, uint A_2, uint A_3);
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
        void add_OnChange(_IEnvironmentVariableEvents_OnChangeEventHandler A_1);
        void remove_OnChange(_IEnvironmentVariableEvents_OnChangeEventHandler A_1);

        void add_OnChangeAndTime(_IEnvironmentVariableEvents_OnChangeAndTimeEventHandler A_1);
        void remove_OnChangeAndTime(_IEnvironmentVariableEvents_OnChangeAndTimeEventHandler A_1);

        void add_OnChangeAndTimeU(_IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler A_1);
        void remove_OnChangeAndTimeU(_IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler A_1);
    }

    [ComVisible(false)]
    public delegate void _IEnvironmentVariableEvents_OnChangeEventHandler(object A_1);

    [ComVisible(false)]
    public delegate void _IEnvironmentVariableEvents_OnChangeAndTimeEventHandler(object A_1, int A_2, int A_3);

    [ComVisible(false)]
    public delegate void _IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler(object A_1, uint A_2, uint A_3);
}
