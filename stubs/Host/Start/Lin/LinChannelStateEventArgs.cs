// Host stand-in: what the LIN runtime reports about a channel (master mode, master node, baudrate, break lengths,
// schedule table, scheduler run state, wake-up and sleep frames sent).
using JaldaNex.LIN;

namespace HostStart.Lin
{
    /// <summary>
    /// One report of the LIN runtime about a channel.
    /// </summary>
    public class LinChannelStateEventArgs : System.EventArgs, ILINRtEventArgs, ILINChannelMasterModeEventArgs, ILINMasterNodeEventArgs,
        ILINBaudrateEventArgs, ILINBreakLengthEventArgs, ILINScheduleTableEventArgs, ILINSchedulerRunStateEventArgs
    {
        public LinChannelStateEventArgs(uint channel)
        {
            Channel = channel;
        }

        public uint Channel { get; private set; }

        public LINRtEventType Type { get; set; }

        public bool MasterMode { get; set; }

        public uint ClientIndex { get; set; }

        public uint Baudrate { get; set; }

        public double SyncBreakLength { get; set; }

        public double SyncDelimiterLength { get; set; }

        public int NewTableIndex { get; set; }

        public bool Running { get; set; }
    }
}
