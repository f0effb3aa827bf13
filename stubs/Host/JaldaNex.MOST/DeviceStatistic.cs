// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): one node's statistic snapshot.
namespace JaldaNex.MOST
{
    /// <summary>
    /// Traffic of one node in the last statistic interval.
    /// </summary>
    public class DeviceStatistic
    {
        public long NodeAddress { get; set; }
        public long CtrlTxFrames { get; set; }
        public long CtrlTxPayload { get; set; }
        public long CtrlRetriesExecuted { get; set; }
        public long CtrlRxFrames { get; set; }
        public long CtrlRxPayload { get; set; }
        public long CtrlRetriesCaused { get; set; }
        public long AsyncTxPackets { get; set; }
        public long AsyncTxPayload { get; set; }
        public long AsyncRxPackets { get; set; }
        public long AsyncRxPayload { get; set; }
        public long MhpConnectionsTx { get; set; }
        public long MhpConnectionsRx { get; set; }
    }
}
