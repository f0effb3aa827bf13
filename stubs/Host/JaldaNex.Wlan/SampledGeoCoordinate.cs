// Stand-in for the host's time-stamped position of a station (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A position a station sent at a time (ns).
    /// </summary>
    public class SampledGeoCoordinate
    {
        public SampledGeoCoordinate(long time, GeoCoordinate location)
        {
            Time = time;
            Coordinate = new ConfiguredGeoCoordinateSample(location);
        }

        public long Time { get; private set; }

        public ConfiguredGeoCoordinateSample Coordinate { get; private set; }
    }
}
