// Stand-in for the host's interface of an application event that has a position (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// An event with a position.
    /// </summary>
    public interface IProvidesGeoPos
    {
        double Latitude { get; }

        double Longitude { get; }
    }
}
