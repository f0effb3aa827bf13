// Stand-in for the host's configured geo coordinate event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The positions of one station that a window asks for.
    /// </summary>
    public interface IConfiguredGeoCoordinate
    {
        IGeoNetworkingAddress Address { get; }
    }
}
