// Stand-in for the host's protocols a geo position came with (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The protocols a geo position came with.
    /// </summary>
    public enum GeoEventProtocolType
    {
        Cpm = 0,
        GEO_EVENT_PROTOCOL_TAG_CAM = 1,
        GEO_EVENT_PROTOCOL_TAG_DENM = 2,
        GEO_EVENT_PROTOCOL_TAG_EXTENDED = 3,
        GEO_EVENT_PROTOCOL_TAG_SIMTD = 4,
        GeoBeacon = 5,
        UnknownWlanGNDev = 6
    }
}
