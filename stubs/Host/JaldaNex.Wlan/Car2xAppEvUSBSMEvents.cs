// Stand-in for the host's US BSM vehicle events application event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A BSM with vehicle event flags.
    /// </summary>
    public class Car2xAppEvUSBSMEvents : Car2xApplicationEvent
    {
        public VehicleEventFlagsUSBBSM VehicleEventFlags { get; set; }

        public GeoPosLonLatAlt[] PathHistoryGeoPos { get; set; }
    }
}
