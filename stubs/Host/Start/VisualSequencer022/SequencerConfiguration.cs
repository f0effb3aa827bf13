// Host stand-in: the channel configuration the visual sequencer sees (two CAN channels, CAN1 classic CAN and CAN2
// CAN FD, one LIN and one A429 channel, named CAN1, CAN2, LIN1, A4291; the network of the n-th database file is on
// LIN channel n) and the configuration file's path, in the temp folder.
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    public class SequencerConfiguration : IConfiguration
    {
        private readonly Dictionary<BusType, int> mChannels = new Dictionary<BusType, int>();
        private readonly JaldaNex.Database.IDatabase mDatabase;

        public SequencerConfiguration(JaldaNex.Database.IDatabase database)
        {
            mDatabase = database;
            mChannels[BusType.CAN] = 2;
            mChannels[BusType.LIN] = 1;
            mChannels[BusType.A429] = 1;
            ConfigurationPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Sequencer022", "Host.cfg");
        }

        public event EventHandler ChannelConfigurationChanged;
        public event EventHandler CommitPendingActions;
        public event EventHandler ConfigurationOpened;
        public event EventHandler ClearMeasurementData;
        public event EventHandler ConfigurationClosing;

        public string ConfigurationPath { get; set; }

        public bool Modified { get; private set; }

        public int GetChannels(BusType busType)
        {
            int count;
            return mChannels.TryGetValue(busType, out count) ? count : 0;
        }

        public void SetModified()
        {
            Modified = true;
        }

        public IList<BusType> Buses
        {
            get { return new List<BusType>(mChannels.Keys); }
        }

        public string GetNetworkName(ApplicationChannel channel)
        {
            return channel == null ? string.Empty : channel.BusType.ToString() + channel.ChannelNumber;
        }

        public bool IsPDUNetwork(ApplicationChannel channel)
        {
            return false;
        }

        /// <summary>
        /// The CAN channels the channel settings run as CAN FD; the others are classic CAN channels.
        /// </summary>
        public List<uint> CanFdChannels { get; } = new List<uint> { 2 };

        public bool IsCANFDChannel(uint channel)
        {
            return CanFdChannels.Contains(channel);
        }

        /// <summary>
        /// "CAN1" gives channel 1 of the CAN bus, a LIN database's network its LIN channel; an unknown name gives null.
        /// </summary>
        public ApplicationChannel GetApplicationChannel(string networkName)
        {
            foreach (BusType busType in mChannels.Keys)
            {
                string prefix = busType.ToString();
                uint number;
                if (networkName != null && networkName.StartsWith(prefix, StringComparison.Ordinal)
                    && uint.TryParse(networkName.Substring(prefix.Length), out number) && number >= 1 && number <= mChannels[busType])
                {
                    return new ApplicationChannel(number, busType);
                }
            }
            IList<JaldaNex.Database.IDatabaseFile> files = mDatabase.GetDatabaseFiles();
            for (int i = 0; i < files.Count && i < GetChannels(BusType.LIN); i++)
            {
                if (files[i].Name == networkName)
                {
                    return new ApplicationChannel((uint)(i + 1), BusType.LIN);
                }
            }
            return null;
        }

        public void RaiseConfigurationOpened()
        {
            if (ConfigurationOpened != null)
            {
                ConfigurationOpened(this, EventArgs.Empty);
            }
        }

        public void RaiseConfigurationClosing()
        {
            if (ConfigurationClosing != null)
            {
                ConfigurationClosing(this, EventArgs.Empty);
            }
        }
    }
}
