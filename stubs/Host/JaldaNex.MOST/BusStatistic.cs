// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): the statistic of the whole bus.
namespace JaldaNex.MOST
{
    /// <summary>
    /// Traffic of the bus in the last statistic interval.
    /// </summary>
    public class BusStatistic
    {
        public long CtrlFrames { get; set; }
        public long CtrlPayload { get; set; }
        public long CtrlErrorMessages { get; set; }
        public long CtrlRetries { get; set; }
        public long AsyncPackets { get; set; }
        public long AsyncPayload { get; set; }
        public long MhpConnections { get; set; }
    }
}
