namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface of DatabaseSetupClass and of _IDatabaseSetupEvents_EventProvider. The
    /// coclass declares no event members and a ComImport class has to implement every member of its
    /// interfaces, so none stands here; the provider's add_ and remove_ methods are reached only
    /// inside this library.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IDatabaseSetupEvents), typeof(_IDatabaseSetupEvents_EventProvider))]
    public interface _IDatabaseSetupEvents_Event
    {
    }
}
