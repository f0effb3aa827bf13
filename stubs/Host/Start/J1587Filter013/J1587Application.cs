// Host stand-in for part 013: the application object the J1587 filter block gets; it is also the host's J1587
// service (filter block hooks, the J1708 node names) and serves the CAN database files (DBC) given on the command
// line, the n-th file being the network of J1708 channel n.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HostStart.Afdx006;
using HostStart.Lin;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace HostStart.J1587Filter013
{
    [Serializable]
    public class J1587Application : HostApplicationBase, IJ1587Application, INetworkDictionary, ISerializable
    {
        public J1587Application(int channels, IEnumerable<string> databaseFiles)
        {
            Options = new AfdxOptions();
            Configuration = new J1587Configuration(channels);
            Measurement = new AfdxMeasurement();
            ConfiguredEventFactory = new J1587ConfiguredEventFactory(this);
            Database = new HostDatabase(databaseFiles);
            Current = this;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static J1587Application Current { get; private set; }

        /// <summary>The hooks handed out, in order.</summary>
        public List<J1587FilterBlockHook> Hooks { get; } = new List<J1587FilterBlockHook>();

        public override IDatabase Database { get; }

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        public override IMeasurement Measurement { get; }

        public INetworkDictionary J1708NetworkDictionary
        {
            get { return this; }
        }

        public override bool IsMeasurementRunning
        {
            get { return Measurement.Running; }
        }

        /// <summary>
        /// The symbol selection dialog listing the messages and nodes of the J1708 databases.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (DbcBus bus in GetNetworks())
            {
                foreach (DbcFrame frame in bus.AllFrames)
                {
                    items.Add(new SymbolSelectionItem { BusType = BusType.J1587, ItemType = SymbolItemType.Message, DatabaseName = bus.Name,
                        MessageName = frame.Name, Name = frame.Name, FullName = bus.Name + "::" + frame.Name, ID = (int)frame.ID });
                }
                foreach (DbcNode node in bus.AllNodes)
                {
                    items.Add(new SymbolSelectionItem { BusType = BusType.J1587, ItemType = SymbolItemType.Node, DatabaseName = bus.Name,
                        NodeName = node.Name, Name = node.Name, FullName = bus.Name + "::" + node.Name });
                }
            }
            return new Vector.SymbolSelection.Controls.SymbolSelectionDialog(items);
        }

        public IJ1587FilterBlockHook CreateJ1587FilterBlockHook(object filterBlock)
        {
            J1587FilterBlockHook hook = new J1587FilterBlockHook();
            Hooks.Add(hook);
            return hook;
        }

        public override ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return SystemVariables;
        }

        /// <summary>
        /// The name of the node with the given station address on the channel's database.
        /// </summary>
        public bool GetDisplayFullName(int channel, byte address, out string name)
        {
            name = null;
            foreach (DbcBus bus in GetNetworks())
            {
                if (channel != ApplicationChannel.CHANNEL_WILDCARD && bus.AppChannel != channel)
                {
                    continue;
                }
                foreach (DbcNode node in bus.AllNodes)
                {
                    double value = -1;
                    if (node.Attributes.GetNumberValue("NmStationAddress", ref value) == AttributeResult.ValueFound && value == address)
                    {
                        name = node.Name;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The station address of the named node ("node" or "database::node"), or -1.
        /// </summary>
        public int GetNodeAddress(string fullName)
        {
            string[] parts = fullName.Split(new[] { "::" }, StringSplitOptions.None);
            foreach (DbcBus bus in GetNetworks())
            {
                if (parts.Length == 2 && parts[0] != bus.Name)
                {
                    continue;
                }
                INode node = bus.GetNodeByName(parts[parts.Length - 1]);
                double value = -1;
                if (node != null && node.Attributes.GetNumberValue("NmStationAddress", ref value) == AttributeResult.ValueFound)
                {
                    return (int)value;
                }
            }
            return -1;
        }

        /// <summary>
        /// The message "database::message" of the databases, or null.
        /// </summary>
        public DbcFrame GetMessage(string fullName, out string databaseName)
        {
            string[] parts = fullName.Split(new[] { "::" }, StringSplitOptions.None);
            databaseName = parts.Length == 2 ? parts[0] : "";
            foreach (DbcBus bus in GetNetworks())
            {
                if (parts.Length == 2 && parts[0] != bus.Name)
                {
                    continue;
                }
                DbcFrame frame = bus.GetFrameOrPDUByName(parts[parts.Length - 1]) as DbcFrame;
                if (frame != null)
                {
                    databaseName = bus.Name;
                    return frame;
                }
            }
            return null;
        }

        private IEnumerable<DbcBus> GetNetworks()
        {
            using (DBLibManager manager = new DBLibManager(Database))
            {
                foreach (IDatabaseFile file in Database.GetDatabaseFiles())
                {
                    DbcBus bus = manager.GetNetwork(file.Name) as DbcBus;
                    if (bus != null)
                    {
                        yield return bus;
                    }
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(J1587ApplicationReference));
        }

        /// <summary>The system variables the host keeps (none unless a part's stand-in hands them in).</summary>
        public ZenraRo.SystemVariables.ISystemVariablesManager SystemVariables { get; set; }
    }
}
