// Stand-in for the host's DENM sub cause codes of a dangerous situation (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The DENM sub cause codes of a dangerous situation.
    /// </summary>
    public enum WlanSubCauseCode_dangerousSituation
    {
        System_AEBS = 0,
        System_BA = 1,
        System_CIWS = 2,
        dangerousSituation_absBrakingActivated = 3,
        dangerousSituation_emergencyElectronicBrakeLightActivated = 4,
        dangerousSituation_espBrakingActivated = 5,
        dangerousSituation_preCrashSystemActivated = 6,
        dangerousSituation_unavailable = 7
    }
}
