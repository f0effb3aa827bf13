// Stand-in for the host's LIN real-time event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A LIN real-time event on a channel.
    /// </summary>
    public interface ILINRtEventArgs
    {
        LINRtEventType Type { get; }

        uint Channel { get; }
    }
}
