namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface served by _ISimulationEvents_EventProvider. The provider implements its add_
    /// and remove_ pairs as plain methods, so they stand here as methods; a call on a COM object
    /// cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ISimulationEvents), typeof(_ISimulationEvents_EventProvider))]
    public interface _ISimulationEvents_Event
    {
        void add_OnIdle(_ISimulationEvents_OnIdleEventHandler handler);
        void remove_OnIdle(_ISimulationEvents_OnIdleEventHandler handler);

        void add_OnIdleU(_ISimulationEvents_OnIdleUEventHandler handler);
        void remove_OnIdleU(_ISimulationEvents_OnIdleUEventHandler handler);
    }
}
