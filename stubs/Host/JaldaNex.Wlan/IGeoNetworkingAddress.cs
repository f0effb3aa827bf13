// Stand-in for the host's GeoNetworking address interface (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The address of an ITS station.
    /// </summary>
    public interface IGeoNetworkingAddress
    {
        ulong Raw { get; }

        uint DeviceId { get; set; }
    }
}
