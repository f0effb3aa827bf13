// Stand-in for the host's shared value types (namespace JaldaNex.SharedUtilsNET): a point in calendar time, the
// reference that the time stamps of a measurement (nanoseconds) count from.
using System;

namespace JaldaNex.SharedUtilsNET
{
    public class VAbsoluteTime
    {
        private DateTime mDateTime;

        /// <summary>
        /// The start of 1970 (local time) until a time is set.
        /// </summary>
        public VAbsoluteTime()
        {
            mDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
        }

        public VAbsoluteTime(DateTime dateTime)
        {
            mDateTime = dateTime;
        }

        public DateTime GetDateTime()
        {
            return mDateTime;
        }

        /// <summary>
        /// Sets result to this time plus the given offset in nanoseconds.
        /// </summary>
        public void CalculateAbsoluteDateTime(long offsetNs, ref VAbsoluteTime result)
        {
            result = new VAbsoluteTime(mDateTime.AddTicks(offsetNs / 100));
        }
    }
}
