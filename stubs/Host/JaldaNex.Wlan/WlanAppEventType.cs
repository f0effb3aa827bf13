// Stand-in for the host's Car2x application event kinds (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The Car2x application event kinds.
    /// </summary>
    public enum WlanAppEventType
    {
        APP_EVENT_TYPE_AUTOMOTIVE_DENM = 0,
        BSM = 1,
        DENM = 2,
        DENMGeneric = 3,
        EmergencyElectronicBrakeLight = 4,
        EmergencyVehicleWarning = 5,
        IVIM = 6,
        RSA = 7,
        RoadWorkWarning = 8,
        USBSM = 9,
        USBSMEvent = 10,
        Unknown = 11
    }
}
