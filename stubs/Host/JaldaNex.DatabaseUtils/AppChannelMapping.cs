// Stand-in for the host's mapping of a database network to application channels (namespace JaldaNex.DatabaseUtils).
using System.Collections.Generic;
using JaldaNex;

namespace JaldaNex.DatabaseUtils
{
    public class AppChannelMapping
    {
        private readonly List<ushort> mChannels = new List<ushort>();

        public AppChannelMapping(params ushort[] channels)
        {
            mChannels.AddRange(channels);
        }

        public bool IsSingleChannel()
        {
            return mChannels.Count == 1;
        }

        public ApplicationChannel ConvertToAppChannel()
        {
            return AppChannel ?? new ApplicationChannel(mChannels[0], BusType.BusType_AFDX);
        }

        public IList<ushort> GetAllAppChannelNumbers()
        {
            return mChannels;
        }

        public AppChannelMapping(ApplicationChannel appChannel)
        {
            AppChannel = appChannel;
            mChannels.Add((ushort)appChannel.ChannelNumber);
        }

        public ApplicationChannel AppChannel { get; private set; }

        public BusType BusType
        {
            get { return AppChannel != null ? AppChannel.BusType : BusType.BusType_AFDX; }
        }

        public IList<ApplicationChannel> GetAllAppChannels()
        {
            List<ApplicationChannel> channels = new List<ApplicationChannel>();
            foreach (ushort channel in mChannels)
            {
                channels.Add(new ApplicationChannel(channel, BusType));
            }
            return channels;
        }
    }
}
