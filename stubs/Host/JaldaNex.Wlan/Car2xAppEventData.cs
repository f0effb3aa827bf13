// Stand-in for the host's typed views of a Car2x application event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// Gives an application event as its kind, or null when it is of another kind.
    /// </summary>
    public static class Car2xAppEventData
    {
        public static Car2xAppEvEUDENMGeneric AsDENMGeneric(Car2xApplicationEvent applicationEvent)
        {
            return applicationEvent as Car2xAppEvEUDENMGeneric;
        }

        public static Car2xAppEvUSBSMEvents AsUSBSMEvents(Car2xApplicationEvent applicationEvent)
        {
            return applicationEvent as Car2xAppEvUSBSMEvents;
        }

        public static Car2xAppEvEUEmcyVehWarning AsEmcyVehWarning(Car2xApplicationEvent applicationEvent)
        {
            return applicationEvent as Car2xAppEvEUEmcyVehWarning;
        }

        public static Car2xAppEvEUBase AsEEBL(Car2xApplicationEvent applicationEvent)
        {
            return applicationEvent != null && applicationEvent.AppEventType == WlanAppEventType.EmergencyElectronicBrakeLight
                ? applicationEvent as Car2xAppEvEUBase : null;
        }

        public static Car2xAppEvEURWW AsRWW(Car2xApplicationEvent applicationEvent)
        {
            return applicationEvent as Car2xAppEvEURWW;
        }
    }
}
