// Stand-in for the host's European DENM application event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A DENM: cause code and sub cause code.
    /// </summary>
    public class Car2xAppEvEUDENMGeneric : Car2xAppEvEUBase
    {
        public WlanCauseCodeType EventCode { get; set; }

        public long? EventSubCode { get; set; }
    }
}
