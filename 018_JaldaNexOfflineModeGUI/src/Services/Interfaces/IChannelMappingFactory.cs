/*
 * Builds one channel mapping from a bus type, a source channel number and a destination channel
 * number.
 */
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IChannelMappingFactory
    {
        IChannelMapping CreateChannelMapping(BusType busType, int sourceChannel, int destinationChannel);
    }
}
