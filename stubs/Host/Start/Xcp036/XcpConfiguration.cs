// Host stand-in for part 036: the host configuration's channels (one CAN, FlexRay, LIN and Ethernet channel each).
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.Xcp036
{
    [Serializable]
    public class XcpConfiguration : IConfiguration
    {
        [field: NonSerialized]
        public event EventHandler ChannelConfigurationChanged;
        [field: NonSerialized]
        public event EventHandler CommitPendingActions;
        [field: NonSerialized]
        public event EventHandler ConfigurationOpened;
        [field: NonSerialized]
        public event EventHandler ClearMeasurementData;
        [field: NonSerialized]
        public event EventHandler ConfigurationClosing;

        public bool Modified { get; private set; }

        public int GetChannels(BusType busType)
        {
            return 1;
        }

        public void SetModified()
        {
            Modified = true;
        }

        public string ConfigurationPath
        {
            get { return System.IO.Path.GetTempPath(); }
        }

        public string GetNetworkName(ApplicationChannel channel)
        {
            return channel.BusType + channel.ChannelNumber.ToString();
        }

        public IList<BusType> Buses
        {
            get { return new List<BusType> { BusType.CAN, BusType.FlexRay, BusType.LIN, BusType.Ethernet }; }
        }

        public bool IsPDUNetwork(ApplicationChannel channel)
        {
            return false;
        }

        public bool IsCANFDChannel(uint channel)
        {
            return false;
        }

        public ApplicationChannel GetApplicationChannel(string networkName)
        {
            return null;
        }

        public void RaiseConfigurationOpened()
        {
            ConfigurationOpened?.Invoke(this, EventArgs.Empty);
        }
    }
}
