/*
 * Creates a concrete ChannelMapping from the given bus type and channels, passing the values
 * through without any validation.
 */
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
  internal class ChannelMappingFactory : IChannelMappingFactory
  {
    public IChannelMapping CreateChannelMapping(BusType busType, int sourceChannel, int destinationChannel)
    {
      return new ChannelMapping(busType, sourceChannel, destinationChannel);
    }
  }
}
