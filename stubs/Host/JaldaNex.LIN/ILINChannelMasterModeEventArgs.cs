// Stand-in for the host's LIN channel state event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A channel's master mode switched.
    /// </summary>
    public interface ILINChannelMasterModeEventArgs
    {
        uint Channel { get; }

        bool MasterMode { get; }
    }
}
