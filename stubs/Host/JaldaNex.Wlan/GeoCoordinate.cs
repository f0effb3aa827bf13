// Stand-in for the host's geo position (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A position with speed and course.
    /// </summary>
    public class GeoCoordinate
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public double Speed { get; set; }

        public double Course { get; set; }
    }
}
