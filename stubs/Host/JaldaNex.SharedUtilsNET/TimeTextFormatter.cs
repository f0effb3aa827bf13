// Stand-in for the host's shared utilities (namespace JaldaNex.SharedUtilsNET): formats times (ns) as the markers show them.
using System.Globalization;

namespace JaldaNex.SharedUtilsNET
{
    public class TimeTextFormatter
    {
        /// <summary>
        /// The time in seconds with the digits its size needs.
        /// </summary>
        public TimeText GetAutoFormattedTimeString(long timeNs)
        {
            return new TimeText((timeNs / 1e9).ToString("0.000000###", CultureInfo.InvariantCulture) + " s");
        }
    }
}
