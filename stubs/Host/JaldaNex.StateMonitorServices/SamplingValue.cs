// Stand-in for the host's sampling value of the state monitor data path (namespace JaldaNex.StateMonitorServices).
using System;

namespace JaldaNex.StateMonitorServices
{
    /// <summary>
    /// One sampling of the data buffer: time stamp (ns), raw and physical value. For frames the
    /// raw value is the duration of the frame (ns).
    /// </summary>
    public class SamplingValue
    {
        /// <summary>
        /// Flags of a sampling.
        /// </summary>
        [Flags]
        public enum ValueOptions
        {
            FlagNone = 0,
            FlagValueIsBurst = 1
        }

        public SamplingValue(long time, long rawValue, double physValue, ValueOptions options)
        {
            Time = time;
            RawValue = rawValue;
            PhysValue = physValue;
            Options = options;
        }

        public long Time { get; set; }

        public long RawValue { get; set; }

        public double PhysValue { get; set; }

        public ValueOptions Options { get; set; }

        /// <summary>
        /// End of frame time (ns) for frames.
        /// </summary>
        public long EOFTime { get; set; }
    }
}
