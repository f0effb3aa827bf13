// Stand-in for the host's LIN real-time event kinds (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// The kinds of LIN real-time events.
    /// </summary>
    public enum LINRtEventType
    {
        lrsTxWakeupSent = 0,
        lrsTxSleepFrameSent = 1,
    }
}
