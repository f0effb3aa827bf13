// Stand-in for the host's LIN channel state event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A channel's scheduler started or stopped.
    /// </summary>
    public interface ILINSchedulerRunStateEventArgs
    {
        uint Channel { get; }

        bool Running { get; }
    }
}
