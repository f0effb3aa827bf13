using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    /// <summary>
    /// Datastructure for preserving the last settings of trigger configurations
    /// </summary>
    public class VTTrigger : IVTSTriggerState
    {
        /// <summary>
        /// Leaves every setting at its default of zero or false until assigned.
        /// </summary>
        public VTTrigger() { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="src"></param>
        public VTTrigger(Common.IVTSTriggerState src)
        {
            // The copy keeps no link to src afterwards: every property is a value type. A null src
            // throws here.
            EdgeType = src.EdgeType;
            ExtSettings = src.ExtSettings;
            MinPulseWidth = src.MinPulseWidth;
            PreTriggers = src.PreTriggers;
            RestartTime = src.RestartTime;
            RestartTriggers = src.RestartTriggers;
            SourceChannel = src.SourceChannel;
            Started = src.Started;
            ThresholdEventCount = src.ThresholdEventCount;
        }

        /// <summary>
        /// Edge type for VT triggering
        /// </summary>
        public uint EdgeType { get; set; }

        /// <summary>
        /// Extension settings for VT triggering
        /// </summary>
        public uint ExtSettings { get; set; }

        /// <summary>
        /// Minimum trigger pulse width for VT triggering
        /// </summary>
        public double MinPulseWidth { get; set; }

        /// <summary>
        /// Pre triggers for VT triggering
        /// </summary>
        public uint PreTriggers { get; set; }

        /// <summary>
        /// Restart time for VT triggering
        /// </summary>
        public double RestartTime { get; set; }

        /// <summary>
        /// Restart triggers for VT triggering
        /// </summary>
        public uint RestartTriggers { get; set; }

        /// <summary>
        /// Source channel for VT triggering
        /// </summary>
        public uint SourceChannel { get; set; }

        /// <summary>
        /// Is VT triggering started
        /// </summary>
        public bool Started { get; set; }

        /// <summary>
        /// Threshold event count for VT triggering
        /// </summary>
        public uint ThresholdEventCount { get; set; }
    }
}
