// Stand-in for the host's sample content of a configured geo coordinate (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The location a sample holds.
    /// </summary>
    public class ConfiguredGeoCoordinateSample
    {
        public ConfiguredGeoCoordinateSample(GeoCoordinate location)
        {
            Location = location;
        }

        public GeoCoordinate Location { get; private set; }
    }
}
