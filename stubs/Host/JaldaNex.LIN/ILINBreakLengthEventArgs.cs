// Stand-in for the host's LIN channel state event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A channel's break field lengths changed (in bits).
    /// </summary>
    public interface ILINBreakLengthEventArgs
    {
        uint Channel { get; }

        double SyncBreakLength { get; }

        double SyncDelimiterLength { get; }
    }
}
