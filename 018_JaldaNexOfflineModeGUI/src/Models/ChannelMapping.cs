namespace JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// Replays the recorded channel <see cref="SourceChannel"/> of a bus type on
    /// <see cref="DestinationChannel"/>.
    /// </summary>
    internal class ChannelMapping : IChannelMapping
    {
        public ChannelMapping(BusType busType, int sourceChannel, int destinationChannel)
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
            return new ChannelMapping(BusType, SourceChannel, DestinationChannel);
        }
    }
}
