namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods _IVariableEvents_SinkHelper
    /// implements. The Guid is the interface ID that _IVariableEvents_EventProvider looks up; the
    /// code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("6AC60F41-28E6-47DD-A172-6AA345462974")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IVariableEvents
    {
        void OnChange(object value);
        void OnChangeAndTime(object value, int timeHigh, int time);
    }

    /// <summary>
    /// Event interface served by _IVariableEvents_EventProvider. The provider implements its add_
    /// and remove_ pairs as plain methods, so they stand here as methods; a call on a COM object
    /// cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IVariableEvents), typeof(_IVariableEvents_EventProvider))]
    public interface _IVariableEvents_Event
    {
        void add_OnChange(_IVariableEvents_OnChangeEventHandler handler);
        void remove_OnChange(_IVariableEvents_OnChangeEventHandler handler);

        void add_OnChangeAndTime(_IVariableEvents_OnChangeAndTimeEventHandler handler);
        void remove_OnChangeAndTime(_IVariableEvents_OnChangeAndTimeEventHandler handler);
    }

    [ComVisible(false)]
    public delegate void _IVariableEvents_OnChangeEventHandler(object value);

    [ComVisible(false)]
    public delegate void _IVariableEvents_OnChangeAndTimeEventHandler(object value, int timeHigh, int time);
}
