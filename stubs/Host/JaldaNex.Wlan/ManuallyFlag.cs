// Stand-in for the host's manual-address flag of a GeoNetworking address (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// Whether an address was configured manually.
    /// </summary>
    public enum ManuallyFlag
    {
        NON_MANUALLY = 0,
        MANUALLY = 1
    }
}
