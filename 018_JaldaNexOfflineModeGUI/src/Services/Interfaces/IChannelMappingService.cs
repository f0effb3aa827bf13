/*
 * Edits the channel mappings of a data model passed in by the caller: add an existing mapping,
 * create and add a new one, remove one, or remove all.
 */
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IChannelMappingService
    {
        void AddChannelMapping(IOfflineConfigDataModel offlineConfigModel, IChannelMapping mapping);

        /// <summary>
        /// Returns an IChannelMapping, unlike AddChannelMapping, which takes one in.
        /// </summary>
        IChannelMapping AddNewChannelMapping(IOfflineConfigDataModel offlineConfigModel, BusType busType,
                                             int sourceChannel, int destinationChannel);

        bool RemoveChannelMapping(IOfflineConfigDataModel offlineConfigModel, IChannelMapping mapping);

        void RemoveAllChannelMappings(IOfflineConfigDataModel offlineConfigModel);

        /// <summary>
        /// Unlike the other members this takes no data model; it returns one int for each bus type.
        /// </summary>
        Dictionary<BusType, int> GetConfiguredChannels();
    }
}
