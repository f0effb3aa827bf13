// Host stand-in for part 009: the application object the FlexRay filter block gets; it is also the host's FlexRay
// service (filter block hooks, cluster parameters, chip configuration notices) and serves the database file named on
// the command line; it records the help topics and the symbol picks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using HostStart.Afdx006;
using HostStart.Lin;
using JaldaNex;
using Vector.COMdbLib;
using Vector.SymbolSelection.Controls;

namespace HostStart.FlexRay009
{
    [Serializable]
    public class FlexRayApplication009 : HostApplicationBase, IFlexRayApplication, ISerializable
    {
        private readonly HostDatabase mDatabase;

        /// <summary>
        /// The application over the given FlexRay database file (or none); the options and the measurement are the
        /// AFDX stand-in's plain ones.
        /// </summary>
        public FlexRayApplication009(string databasePath)
        {
            mDatabase = new HostDatabase(string.IsNullOrEmpty(databasePath) ? new string[0] : new string[] { databasePath });
            NetworkName = string.IsNullOrEmpty(databasePath) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(databasePath);
            Options = new AfdxOptions();
            Configuration = new FlexRayConfiguration009(2, NetworkName);
            Measurement = new AfdxMeasurement();
            ConfiguredEventFactory = new FlexRayConfiguredEventFactory009(mDatabase);
            Current = this;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static FlexRayApplication009 Current { get; private set; }

        /// <summary>The name of the database (and network) of channel 1.</summary>
        public string NetworkName { get; private set; }

        /// <summary>The hooks handed out, in order.</summary>
        public List<FlexRayFilterBlockHook009> Hooks { get; } = new List<FlexRayFilterBlockHook009>();

        /// <summary>The symbols the next symbol dialog returns as chosen (by name), none by default.</summary>
        public List<string> SymbolPicks { get; } = new List<string>();

        public event FlexRayChipCfgChangedEventHandler FlexRayChipCfgChanged;

        public override JaldaNex.Database.IDatabase Database
        {
            get { return mDatabase; }
        }

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        public override IMeasurement Measurement { get; }

        public override bool IsMeasurementRunning
        {
            get { return ((AfdxMeasurement)Measurement).Running; }
        }

        /// <summary>The cluster of the database file, or null.</summary>
        public FlexRayClusterData Cluster
        {
            get { return FlexRayDatabase.Find(mDatabase, NetworkName); }
        }

        /// <summary>
        /// The symbol dialog over the frames, PDUs and nodes of the FlexRay database.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            FlexRayClusterData cluster = Cluster;
            if (cluster != null)
            {
                foreach (FlexRayDataItem frame in cluster.FramesOfCluster)
                {
                    int id = frame.SlotID | (frame.BaseCycle << 16) | ((int)frame.ChannelMask << 22) | (frame.CycleRepetition << 24);
                    items.Add(Item(SymbolItemType.Message, frame.Name, id));
                }
                foreach (FlexRayDataItem pdu in cluster.PDUs)
                {
                    items.Add(Item(SymbolItemType.PDU, pdu.Name, (int)pdu.ID));
                }
                foreach (FlexRayDataItem node in cluster.Nodes)
                {
                    SymbolSelectionItem item = Item(SymbolItemType.Node, node.Name, 0);
                    item.NodeName = node.Name;
                    items.Add(item);
                }
            }
            SymbolSelectionDialog dialog = new SymbolSelectionDialog(items);
            if (SymbolPicks.Count > 0)
            {
                dialog.Shown += delegate
                {
                    ListBox list = dialog.Controls.OfType<ListBox>().First();
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SetSelected(i, SymbolPicks.Contains(((SymbolSelectionItem)list.Items[i]).Name));
                    }
                    dialog.DialogResult = DialogResult.OK;
                };
            }
            return dialog;
        }

        private SymbolSelectionItem Item(SymbolItemType type, string name, int id)
        {
            return new SymbolSelectionItem
            {
                BusType = BusType.FlexRay,
                ItemType = type,
                ID = id,
                Name = name,
                MessageName = name,
                FullName = NetworkName + "::" + name,
                DatabaseName = NetworkName,
                NetworkName = NetworkName
            };
        }

        public IFlexRayFilterBlockHook CreateFlexRayFilterBlockHook(object filterBlock)
        {
            FlexRayFilterBlockHook009 hook = new FlexRayFilterBlockHook009();
            Hooks.Add(hook);
            return hook;
        }

        public FlexRayClusterParameter GetClusterParameter(uint channel)
        {
            FlexRayClusterData cluster = channel <= 1 ? Cluster : null;
            return cluster == null ? null : new FlexRayClusterParameter { numberStaticSlots = cluster.StaticSlots };
        }

        /// <summary>What the host does after the FlexRay controller setup changed.</summary>
        public void RaiseChipCfgChanged()
        {
            if (FlexRayChipCfgChanged != null)
            {
                FlexRayChipCfgChanged();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(FlexRayApplicationReference009));
        }
    }
}
