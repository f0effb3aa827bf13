/*
 * Edits the channel-mapping collection of a given offline configuration model and looks up the
 * configured channels through the proxy. The service keeps no mappings of its own. Each add,
 * remove or clear acts directly on the ChannelMappings collection of the model passed in, so the
 * change is visible to everything holding that model. New mappings come from the injected factory,
 * and the channels per bus type come from the proxy.
 */
using System;
using System.Collections.Generic;

using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
  internal class ChannelMappingService : IChannelMappingService
  {
    private readonly IOfflineConfigProxy mProxy;
    private readonly IChannelMappingFactory mFactory;

    public ChannelMappingService(IOfflineConfigProxy proxy, IChannelMappingFactory factory)
    {
      if (proxy == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => proxy));
      }
      if (factory == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => factory));
      }

      mProxy = proxy;
      mFactory = factory;
    }

    #region IChannelMappingService Members

    /// <summary>
    /// Appends without checking for duplicates or channel ranges, so the same mapping can be added
    /// twice.
    /// </summary>
    public void AddChannelMapping(IOfflineConfigDataModel offlineConfigModel, IChannelMapping mapping)
    {
      if (offlineConfigModel == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineConfigModel));
      }
      if (mapping == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => mapping));
      }

      offlineConfigModel.ChannelMappings.Add(mapping);
    }

    /// <summary>
    /// The model is checked before the factory is called, so a null model creates nothing. The
    /// channel values are not validated here.
    /// </summary>
    public IChannelMapping AddNewChannelMapping(IOfflineConfigDataModel offlineConfigDataModel, JaldaNex.BusType busType, int sourceChannel, int destinationChannel)
    {
      if (offlineConfigDataModel == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineConfigDataModel));
      }
      IChannelMapping newMapping = mFactory.CreateChannelMapping(busType, sourceChannel, destinationChannel);
      AddChannelMapping(offlineConfigDataModel, newMapping);
      return newMapping;
    }

    public bool RemoveChannelMapping(IOfflineConfigDataModel offlineConfigModel, IChannelMapping mapping)
    {
      if (offlineConfigModel == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineConfigModel));
      }
      if (mapping == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => mapping));
      }

      // Returns whatever the collection's Remove reports, which is normally false when the mapping
      // is absent.
      return offlineConfigModel.ChannelMappings.Remove(mapping);
    }

    public void RemoveAllChannelMappings(IOfflineConfigDataModel offlineConfigModel)
    {
      if (offlineConfigModel == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineConfigModel));
      }

      offlineConfigModel.ChannelMappings.Clear();
    }

    public Dictionary<JaldaNex.BusType, int> GetConfiguredChannels()
    {
      // Passes the proxy's result through without change.
      return mProxy.GetConfiguredChannels();
    }

    #endregion
  }
}
