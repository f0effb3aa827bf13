namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface of _IMeasurementSetupEvents_EventProvider, which declares no add_ or remove_
    /// methods; none stands here.
    /// </summary>
    [ComVisible(false)]
    public interface _IMeasurementSetupEvents_Event
    {
    }
}
