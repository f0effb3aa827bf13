// Stand-in for the host's geo position of a path or event history point (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// Longitude, latitude (degrees) and altitude (m).
    /// </summary>
    public struct GeoPosLonLatAlt
    {
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double Altitude { get; set; }
    }
}
