// Stand-in for the host's offline-mode channel mapping (a recorded channel replayed on another one).
namespace JaldaNex.OfflineMode
{
    public interface IChannelMapping : IDeepCloneable<IChannelMapping>
    {
        BusType BusType { get; }

        int SourceChannel { get; }

        int DestinationChannel { get; }
    }
}
