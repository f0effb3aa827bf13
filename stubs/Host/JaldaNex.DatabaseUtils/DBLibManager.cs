// Stand-in for the host's database library manager (namespace JaldaNex.DatabaseUtils): opens the
// configuration's LIN database files (LDF) and serves their networks; the n-th LIN database file is
// the network of LIN channel n.
using System;
using System.Collections.Generic;
using JaldaNex.Database;
using Vector.COMdbLib;

namespace JaldaNex.DatabaseUtils
{
    /// <summary>
    /// Gives access to the networks of the configuration's databases.
    /// </summary>
    public class DBLibManager : IDisposable
    {
        private readonly IDatabase mDatabase;

        public DBLibManager(IDatabase database)
        {
            mDatabase = database;
        }

        /// <summary>
        /// The LIN network assigned to the given channel (1-based), or null.
        /// </summary>
        public ILINBus GetLINNetworkForChannel(ushort channel)
        {
            if (mDatabase == null || channel == 0)
            {
                return null;
            }
            IList<IDatabaseFile> files = mDatabase.GetDatabaseFiles();
            if (files == null || channel > files.Count)
            {
                return null;
            }
            IDatabaseFile file = files[channel - 1];
            return LdfDatabase.Open(file.Path, file.Name);
        }

        /// <summary>
        /// The name of the given network.
        /// </summary>
        public string GetNetworkName(ILINBus bus)
        {
            return bus == null ? "" : bus.Name;
        }

        public void Dispose()
        {
        }
    
        /// <summary>
        /// The database's networks; none here for AFDX unless the database serves them.
        /// </summary>
        public IDBNetworkSet GetAllNetworksForAppChannel(JaldaNex.ApplicationChannel appChannel)
        {
            DBNetworkList networks = new DBNetworkList();
            foreach (IDBNetwork network in mNetworks)
            {
                if (mMappings[network].AppChannel.ChannelNumber == appChannel.ChannelNumber && mMappings[network].BusType == appChannel.BusType)
                {
                    networks.Add(network);
                }
            }
            return networks;
        }

        public IDBNetwork GetNetwork(string networkName)
        {
            foreach (IDBNetwork network in mNetworks)
            {
                if (mNames[network] == networkName)
                {
                    return network;
                }
            }
            // A CAN database file (DBC) of the configuration is the network of the channel of its position.
            IList<IDatabaseFile> files = mDatabase == null ? null : mDatabase.GetDatabaseFiles();
            for (int i = 0; files != null && i < files.Count; i++)
            {
                if (files[i].Name == networkName && string.Equals(System.IO.Path.GetExtension(files[i].Path), ".dbc", StringComparison.OrdinalIgnoreCase))
                {
                    DbcBus bus = DbcDatabase.Open(files[i].Path, files[i].Name);
                    if (bus != null)
                    {
                        bus.AppChannel = (ushort)(i + 1);
                    }
                    return bus;
                }
            }
            foreach (KeyValuePair<IDBNetwork, string> known in mNames)
            {
                if (known.Value == networkName)
                {
                    return known.Key;
                }
            }
            return FlexRayDatabase.Find(mDatabase, networkName);
        }

        public AppChannelMapping GetAppChannelMapping(IDBNetwork network)
        {
            AppChannelMapping mapping;
            if (network != null && mMappings.TryGetValue(network, out mapping))
            {
                return mapping;
            }
            DbcBus dbc = network as DbcBus;
            return dbc != null ? new AppChannelMapping(dbc.AppChannel) : new AppChannelMapping();
        }

        /// <summary>
        /// The LIN networks of all database files of the configuration.
        /// </summary>
        public IList<ILINBus> GetAllLINBuses()
        {
            List<ILINBus> buses = new List<ILINBus>();
            if (mDatabase != null)
            {
                foreach (IDatabaseFile file in mDatabase.GetDatabaseFiles())
                {
                    ILINBus bus = LdfDatabase.Open(file.Path, file.Name);
                    if (bus != null)
                    {
                        buses.Add(bus);
                    }
                }
            }
            return buses;
        }

        public IList<IDatabaseFile> GetDatabaseFiles()
        {
            return mDatabase == null ? null : mDatabase.GetDatabaseFiles();
        }

        /// <summary>
        /// The CAN networks of the databases assigned to the given CAN channel; the stand-in reads
        /// LIN description files only, so there are none.
        /// </summary>
        public IEnumerable<ICANBus> GetAllCANNetworksForChannel(ushort channel)
        {
            return new List<ICANBus>();
        }

        public string GetNetworkName(IDBNetwork network)
        {
            string name;
            return network != null && mNames.TryGetValue(network, out name) ? name : "";
        }

        /// <summary>
        /// Makes a network known to every manager on an application channel (the host does this when it loads a database).
        /// </summary>
        public static void AddNetwork(IDBNetwork network, string name, ApplicationChannel appChannel)
        {
            mNetworks.Add(network);
            mNames[network] = name;
            mMappings[network] = new AppChannelMapping(appChannel);
        }

        private static readonly List<IDBNetwork> mNetworks = new List<IDBNetwork>();
        private static readonly Dictionary<IDBNetwork, string> mNames = new Dictionary<IDBNetwork, string>();
        private static readonly Dictionary<IDBNetwork, AppChannelMapping> mMappings = new Dictionary<IDBNetwork, AppChannelMapping>();

        /// <summary>
        /// The environment variables of the configuration's databases (the database files read here declare none).
        /// </summary>
        public IEnumerable<IEnvVar> EnvVars
        {
            get { return new List<IEnvVar>(); }
        }
    }
}
