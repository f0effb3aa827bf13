// Stand-in for the host's LIN channel state event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A channel's baudrate changed.
    /// </summary>
    public interface ILINBaudrateEventArgs
    {
        uint Channel { get; }

        uint Baudrate { get; }
    }
}
