/*
 * Plain data holders for a cluster/channel selection tree. ClusterInfo keeps its channels in the
 * settable mChannels list, which the constructor creates empty, and exposes that same list as an
 * IEnumerable through Channels. ChannelInfo holds one channel's name, detail text and its own
 * import flag, which is not linked to the cluster's flag.
 */
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
  class ClusterInfo : IClusterInfo
  {
    public ClusterInfo()
    {
      mChannels = new List<IChannelInfo>();
    }
    #region IClusterInfo implementation
    public string ShortName
    {
      get;
      set;
    }

    public ProtocolType Protocol
    {
      get;
      set;
    }

    public bool EnabledForImport
    {
      get;
      set;
    }

    public List<IChannelInfo> mChannels { get; set; }
    public IEnumerable<IChannelInfo> Channels 
    {
      get
      {
        return mChannels;
      }
    }
    #endregion
  }

  class ChannelInfo : IChannelInfo
  {
    #region IChannelInfo implementation
    public string ShortName
    {
      get;
      set;
    }

    public string ChannelDetail
    {
      get;
      set;
    }

    public bool EnabledForImport
    {
      get;
      set;
    }
    #endregion
  }
}
