// Stand-in for the host's vehicle event flags of a US BSM (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The vehicle event flags of a US BSM.
    /// </summary>
    public enum VehicleEventFlagsUSBBSM
    {
        AbsWarning = 0,
        AirBagDeployment = 1,
        AntiLockBrakesActive = 2,
        DisableVehicle = 3,
        DisabledVehicle = 4,
        FlatTire = 5,
        HardBraking = 6,
        HazardLightsOn = 7,
        HazardousMaterials = 8,
        HeadlightsChange = 9,
        LightsChanged = 10,
        Reserved = 11,
        Reserved1 = 12,
        StabilityCntrl = 13,
        StabilityControlActive = 14,
        StopLineViolation = 15,
        TractCntrl = 16,
        TractionControlLoss = 17,
        WiperChanged = 18,
        WipersChanged = 19
    }
}
