// Host stand-in for part 008: the application object the CAN filter block gets; it is also the host's CAN service
// (filter block hooks, GMLan channels) and serves the database files given on the command line (the CAN channels'
// networks), whose frames and nodes its symbol dialog lists.
using System;
using System.Collections.Generic;
using System.Linq;
using HostStart.Afdx006;
using HostStart.Lin;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanApplication : HostApplicationBase, ICANApplication, IGMLanUtils, System.Runtime.Serialization.ISerializable
    {
        public CanApplication(int channels, IEnumerable<string> databaseFiles)
        {
            Options = new AfdxOptions();
            Configuration = new HostConfiguration(0) { CanChannels = channels };
            Measurement = new AfdxMeasurement();
            Database = new HostDatabase(databaseFiles);
            ConfiguredEventFactory = new CanConfiguredEventFactory(Database);
            Current = this;
        }

        public List<CanFilterBlockHook> Hooks { get; } = new List<CanFilterBlockHook>();

        public override JaldaNex.Database.IDatabase Database { get; }

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        public override IMeasurement Measurement { get; }

        public IGMLanUtils GMLanUtils
        {
            get { return this; }
        }

        public bool IsGMLan(ushort channel)
        {
            return false;
        }

        /// <summary>
        /// The symbol selection dialog listing the frames (with their sender) and nodes of the CAN databases.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            using (DBLibManager manager = new DBLibManager(Database))
            {
                foreach (IDatabaseFile file in Database.GetDatabaseFiles())
                {
                    DbcBus bus = manager.GetNetwork(file.Name) as DbcBus;
                    if (bus == null)
                    {
                        continue;
                    }
                    foreach (DbcFrame frame in bus.AllFrames)
                    {
                        items.Add(new SymbolSelectionItem { BusType = BusType.CAN, ItemType = SymbolItemType.Message, DatabaseName = bus.Name,
                            MessageName = frame.Name, Name = frame.Name, NodeName = frame.TxNodes.FirstOrDefault() ?? "", FullName = bus.Name + "::" + frame.Name, ID = (int)frame.ID });
                    }
                    foreach (DbcNode node in bus.AllNodes)
                    {
                        items.Add(new SymbolSelectionItem { BusType = BusType.CAN, ItemType = SymbolItemType.Node, DatabaseName = bus.Name,
                            NodeName = node.Name, Name = node.Name, FullName = bus.Name + "::" + node.Name });
                    }
                }
            }
            return new Vector.SymbolSelection.Controls.SymbolSelectionDialog(items);
        }

        public ICANFilterBlockHook CreateCANFilterBlockHook(object filterBlock)
        {
            CanFilterBlockHook hook = new CanFilterBlockHook();
            Hooks.Add(hook);
            return hook;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static CanApplication Current { get; private set; }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.SetType(typeof(CanApplicationReference));
        }
    }
}
