// Stand-in for the host's offline-mode provider of channel mappings.
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IChannelMappingProvider
    {
        IList<IChannelMapping> ChannelMappings { get; }
    }
}
