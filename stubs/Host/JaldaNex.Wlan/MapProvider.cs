// Stand-in for the host's map providers of the global map settings (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The map providers of the global map settings.
    /// </summary>
    public enum MapProvider
    {
        File = 0,
        GoogleMaps = 1,
        LOCAL_MAP = 2,
        MapPoint = 3,
        OpenStreetMap = 4,
        Vector = 5
    }
}
