namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface of PanelSetupClass and of _IPanelSetupEvents_EventProvider. The coclass
    /// declares no event members and a ComImport class has to implement every member of its
    /// interfaces, so none stands here; the provider's add_ and remove_ methods are reached only
    /// inside this library.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IPanelSetupEvents), typeof(_IPanelSetupEvents_EventProvider))]
    public interface _IPanelSetupEvents_Event
    {
    }
}
