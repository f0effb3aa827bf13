// Stand-in for the host's application channel (namespace JaldaNex): a channel number on a bus type.
using System;

namespace JaldaNex
{
    /// <summary>
    /// A channel of the host application: its number and the bus it belongs to.
    /// </summary>
    [Serializable]
    public class ApplicationChannel
    {
        private readonly uint mChannelNumber;
        private readonly BusType mBusType;

        public ApplicationChannel(uint channelNumber, BusType busType)
        {
            mChannelNumber = channelNumber;
            mBusType = busType;
        }

        public uint ChannelNumber
        {
            get { return mChannelNumber; }
        }

        public BusType BusType
        {
            get { return mBusType; }
        }

        /// <summary>
        /// The channel number that stands for any channel.
        /// </summary>
        public const ushort CHANNEL_WILDCARD = 0xFFFF;

        public ApplicationChannel(uint channelNumber, JaldaNex.Bus.BusType busType)
            : this(channelNumber, (BusType)(int)busType)
        {
        }

        /// <summary>
        /// No channel (number 0, no bus).
        /// </summary>
        public ApplicationChannel()
            : this(0, BusType.None)
        {
        }

        /// <summary>
        /// The bus and the channel number, e.g. "A429 2", as the host names its channels.
        /// </summary>
        public override string ToString()
        {
            return mBusType + " " + mChannelNumber;
        }
    }
}
