// Host stand-in for part 018: a channel mapping the host reads back from its configuration file (the grid edits its
// bus type and channels).
using JaldaNex;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class ChannelMapping018 : IChannelMapping
    {
        public ChannelMapping018(BusType busType, int sourceChannel, int destinationChannel)
        {
            BusType = busType;
            SourceChannel = sourceChannel;
            DestinationChannel = destinationChannel;
        }

        public BusType BusType { get; set; }

        public int SourceChannel { get; set; }

        public int DestinationChannel { get; set; }

        public IChannelMapping DeepClone()
        {
            return new ChannelMapping018(BusType, SourceChannel, DestinationChannel);
        }
    }
}
