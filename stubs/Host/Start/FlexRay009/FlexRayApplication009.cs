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
    public class FlexRayApplication009 : JaldaNex.IApplication, IFlexRayApplication, ISerializable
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

        public List<uint> HelpTopics { get; } = new List<uint>();

        /// <summary>The symbols the next symbol dialog returns as chosen (by name), none by default.</summary>
        public List<string> SymbolPicks { get; } = new List<string>();

        public event FlexRayChipCfgChangedEventHandler FlexRayChipCfgChanged;

        public JaldaNex.Database.IDatabase Database
        {
            get { return mDatabase; }
        }

        public IOptions Options { get; private set; }

        public IConfiguration Configuration { get; private set; }

        public IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public IConfiguredEventFactory ConfiguredEventFactory { get; private set; }

        public IMeasurement Measurement { get; private set; }

        public bool IsMeasurementRunning
        {
            get { return ((AfdxMeasurement)Measurement).Running; }
        }

        public string CANoeSettingsFolder
        {
            get { return System.IO.Path.GetTempPath(); }
        }

        public IUtilityFunctions UtilityFunctions
        {
            get { return null; }
        }

        /// <summary>The cluster of the database file, or null.</summary>
        public FlexRayClusterData Cluster
        {
            get { return FlexRayDatabase.Find(mDatabase, NetworkName); }
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public void ShowHelp(uint helpId)
        {
            HelpTopics.Add(helpId);
            Console.WriteLine("Help topic {0}", helpId);
        }

        /// <summary>
        /// The symbol dialog over the frames, PDUs and nodes of the FlexRay database.
        /// </summary>
        public object GetSymbolSelectionDialog()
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

        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return null;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(FlexRayApplicationReference009));
        }

        /// <summary>
        /// No start values window here: no lock, symbol access, recent symbols, tool tips or start-value service.
        /// </summary>
        public JaldaNex.IGlobalGUILock GlobalGUILock { get { return null; } }

        public Vector.SymbolAccess.ISymbolAccess SymbolAccess { get { return null; } }

        public Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList() { return null; }

        public JaldaNex.ISymbolTooltipProvider GetSymbolTooltipProvider() { return null; }

        public JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager() { return null; }

        public bool IsCANalyzerFun { get { return false; } }


        public JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get { return null; } }

        public JaldaNex.IReplayUtilities ReplayUtilities { get { return null; } }
        public bool IsCANalyzerExpert { get { return false; } }

        public bool IsCANalyzerPro { get { return false; } }

        public object SystemVariableManagerWritable { get { return GetSystemVariablesManager(); } }

        public JaldaNex.ISerializationTargetChooser CreateSerializationTargetChooser(JaldaNex.SerializationTarget target) { return null; }
        public ITimer CreateAnlyzTimer() { return null; }
        public ITimer CreateGUITimer() { return null; }
        public JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component) { return null; }
        public JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService() { return null; }
        public void ShowSymbolMonitor(System.IntPtr parentWindow, System.Collections.Generic.IList<SymbolSelectionItem> symbols) { }
        public void StopMeasurement() { }
        public void WriteToTrcWin(string text) { }
    }
}
