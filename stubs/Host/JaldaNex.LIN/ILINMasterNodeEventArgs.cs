// Stand-in for the host's LIN channel state event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A channel's node that is master now.
    /// </summary>
    public interface ILINMasterNodeEventArgs
    {
        uint Channel { get; }

        uint ClientIndex { get; }
    }
}
