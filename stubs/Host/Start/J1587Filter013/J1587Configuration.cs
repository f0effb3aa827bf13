// Host stand-in for part 013: the configuration (J1708 channel count, or another bus type's for part 005, modified flag,
// pending actions before a save, configuration opened).
using System;
using JaldaNex;

namespace HostStart.J1587Filter013
{
    public class J1587Configuration : IConfiguration
    {
        private readonly int mChannels;

        private readonly BusType mBusType;

        public J1587Configuration(int channels, BusType busType = BusType.J1708)
        {
            mChannels = channels;
            mBusType = busType;
        }

        public event EventHandler ChannelConfigurationChanged;

        public event EventHandler CommitPendingActions;

        public event EventHandler ConfigurationOpened;

        public int ModifiedCount { get; private set; }

        public int GetChannels(BusType busType)
        {
            return busType == mBusType ? mChannels : 0;
        }

        public void SetModified()
        {
            ModifiedCount++;
        }

        /// <summary>
        /// Runs the pending actions before the configuration is saved.
        /// </summary>
        public void Commit()
        {
            if (CommitPendingActions != null)
            {
                CommitPendingActions(this, EventArgs.Empty);
            }
        }

        public void RaiseConfigurationOpened()
        {
            if (ConfigurationOpened != null)
            {
                ConfigurationOpened(this, EventArgs.Empty);
            }
        }

        public string ConfigurationPath
        {
            get { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Host.cfg"); }
        }

        public string GetNetworkName(ApplicationChannel channel)
        {
            return string.Empty;
        }

        public System.Collections.Generic.IList<BusType> Buses
        {
            get { return new System.Collections.Generic.List<BusType> { mBusType }; }
        }

        public bool IsPDUNetwork(ApplicationChannel channel)
        {
            return false;
        }

        public bool IsCANFDChannel(uint channel)
        {
            return false;
        }

        public ApplicationChannel GetApplicationChannel(string networkName) { return null; }
        public event EventHandler ClearMeasurementData;

        public event EventHandler ConfigurationClosing;
    }
}
