// Host stand-in for part 009: the configuration (FlexRay channel count, the network of each channel, the PDU network
// flag, modified flag, pending actions before a save, reopening).
using System;
using JaldaNex;

namespace HostStart.FlexRay009
{
    public class FlexRayConfiguration009 : IConfiguration
    {
        private readonly int mChannels;
        private readonly string mNetworkName;

        public FlexRayConfiguration009(int channels, string networkName)
        {
            mChannels = channels;
            mNetworkName = networkName;
        }

        public event EventHandler ChannelConfigurationChanged;

        public event EventHandler CommitPendingActions;

        public event EventHandler ConfigurationOpened;

        /// <summary>How often a block marked the configuration modified.</summary>
        public int ModifiedCount { get; private set; }

        /// <summary>Whether channel 1's network is a PDU network ("generic PDU mode" of the block).</summary>
        public bool PDUNetwork { get; set; }

        public string ConfigurationPath
        {
            get { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Host.cfg"); }
        }

        public int GetChannels(BusType busType)
        {
            return busType == BusType.FlexRay ? mChannels : 0;
        }

        public string GetNetworkName(ApplicationChannel channel)
        {
            return channel.BusType == BusType.FlexRay && channel.ChannelNumber <= 1 ? mNetworkName : string.Empty;
        }

        public bool IsPDUNetwork(ApplicationChannel channel)
        {
            return PDUNetwork;
        }

        public bool IsCANFDChannel(uint channel)
        {
            return false;
        }

        public void SetModified()
        {
            ModifiedCount++;
        }

        /// <summary>What the host does before it saves: the open windows write their pending edits.</summary>
        public void Commit()
        {
            if (CommitPendingActions != null)
            {
                CommitPendingActions(this, EventArgs.Empty);
            }
        }

        /// <summary>What the host does after it opened a configuration or changed the channels.</summary>
        public void RaiseOpened()
        {
            if (ConfigurationOpened != null)
            {
                ConfigurationOpened(this, EventArgs.Empty);
            }
            if (ChannelConfigurationChanged != null)
            {
                ChannelConfigurationChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The bus types of the channels.
        /// </summary>
        public System.Collections.Generic.IList<BusType> Buses { get { return new System.Collections.Generic.List<BusType>(); } }

        public ApplicationChannel GetApplicationChannel(string networkName) { return null; }
        public event EventHandler ClearMeasurementData;

        public event EventHandler ConfigurationClosing;
    }
}
