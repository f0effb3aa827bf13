namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface of _ISimulationSetupEvents_EventProvider, which declares no add_ or remove_
    /// methods; none stands here.
    /// </summary>
    [ComVisible(false)]
    public interface _ISimulationSetupEvents_Event
    {
    }
}
