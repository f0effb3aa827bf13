// Host stand-in: the channel configuration.
using System;
using JaldaNex;

namespace HostStart.Lin
{
    /// <summary>
    /// The channel configuration: the number of LIN channels.
    /// </summary>
    public class HostConfiguration : IConfiguration
    {
        public HostConfiguration(int linChannels)
        {
            LinChannels = linChannels;
        }

        public event EventHandler ChannelConfigurationChanged;

        public int LinChannels { get; set; }

        public int GetChannels(BusType busType)
        {
            return busType == BusType.LIN ? LinChannels : busType == BusType.CAN ? CanChannels : 0;
        }

        /// <summary>
        /// Tells the blocks that the channel configuration was changed.
        /// </summary>
        public void RaiseChannelConfigurationChanged()
        {
            if (ChannelConfigurationChanged != null)
                ChannelConfigurationChanged(this, EventArgs.Empty);
        }

        public event EventHandler CommitPendingActions;

        public void SetModified()
        {
            Modified = true;
        }
    

        public string ConfigurationPath { get { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Host.cfg"); } }

        public event EventHandler ConfigurationOpened;

        public string GetNetworkName(ApplicationChannel channel)
        {
            return string.Empty;
        }

        public event EventHandler ClearMeasurementData;

        /// <summary>
        /// True once a window marked the configuration as changed.
        /// </summary>
        public bool Modified { get; private set; }

        /// <summary>
        /// Tells the windows that the configuration was opened.
        /// </summary>
        public void RaiseConfigurationOpened()
        {
            if (ConfigurationOpened != null)
                ConfigurationOpened(this, EventArgs.Empty);
        }
        /// <summary>
        /// The bus types of the channels.
        /// </summary>
        public System.Collections.Generic.IList<BusType> Buses { get { return new System.Collections.Generic.List<BusType>(); } }

        public bool IsPDUNetwork(ApplicationChannel channel)
        {
            return false;
        }

        public bool IsCANFDChannel(uint channel)
        {
            return false;
        }

        public ApplicationChannel GetApplicationChannel(string networkName) { return null; }

        public event EventHandler ConfigurationClosing;
    
        /// <summary>
        /// The CAN channels of the configuration (none unless a host part sets them).
        /// </summary>
        public int CanChannels { get; set; }
    }
}
