// Host stand-in for part 006: the configuration (AFDX channel count, modified flag, pending actions before a save).
using System;
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxConfiguration : IConfiguration
    {
        private readonly int mChannels;

        public AfdxConfiguration(int channels)
        {
            mChannels = channels;
        }

        public event EventHandler ChannelConfigurationChanged;

        public event EventHandler CommitPendingActions;

        /// <summary>How often a block marked the configuration modified.</summary>
        public int ModifiedCount { get; private set; }

        public int GetChannels(BusType busType)
        {
            return busType == BusType.BusType_AFDX ? mChannels : 0;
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

        public string ConfigurationPath { get { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Host.cfg"); } }

        public event EventHandler ConfigurationOpened;

        public string GetNetworkName(ApplicationChannel channel)
        {
            return string.Empty;
        }

        public event EventHandler ClearMeasurementData;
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
    }
}
