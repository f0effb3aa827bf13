// Stand-in for the host's base of the European Car2x application events (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A European application event: relevance distance, path history and event history.
    /// </summary>
    public class Car2xAppEvEUBase : Car2xApplicationEvent
    {
        public WlanRelevanceDistance? RelevanceDistance { get; set; }

        public GeoPosLonLatAlt[][] PathHistoryGeoPos { get; set; }

        public GeoPosLonLatAlt[] EventHistoryGeoPos { get; set; }
    }
}
