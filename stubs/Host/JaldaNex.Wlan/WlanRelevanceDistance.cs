// Stand-in for the host's relevance distances of an application event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The relevance distances of an application event.
    /// </summary>
    public enum WlanRelevanceDistance
    {
        lessThan1000m = 0,
        lessThan100m = 1,
        lessThan10km = 2,
        lessThan200m = 3,
        lessThan500m = 4,
        lessThan50m = 5,
        lessThan5km = 6,
        over10km = 7
    }
}
