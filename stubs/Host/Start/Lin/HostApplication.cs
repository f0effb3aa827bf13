// Host stand-in: the application object with the LIN services, the configuration's LIN databases (one LDF file per
// LIN channel), options, channels, the simulation setup, the write window, help and the symbol selection dialog.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using JaldaNex.LIN;
using Vector.COMdbLib;
using Vector.SymbolSelection.Controls;
using ZenraRo.Simulation;

namespace HostStart.Lin
{
    /// <summary>
    /// The host application as a LIN application; saved configurations refer to it, not copy it.
    /// </summary>
    [Serializable]
    public class HostApplication : HostApplicationBase, ZenraRo.IApplication, ILINApplication, ISerializable
    {
        public HostApplication(params string[] databasePaths)
        {
            Database = new HostDatabase(databasePaths);
            Options = new HostOptions();
            Configuration = new HostConfiguration(Math.Max(1, databasePaths.Length));
            WriteWindow = new HostWriteWindow();
            LinRtTransmitter = new HostLinRtTransmitter { Events = LinEvents };
            HostSetup setup = new HostSetup();
            for (int channel = 1; channel <= Configuration.GetChannels(BusType.LIN); channel++)
            {
                ILINBus bus = new DBLibManager(Database).GetLINNetworkForChannel((ushort)channel);
                setup.Add(new HostBus(bus != null ? bus.Name : "LIN " + channel, (ushort)channel));
            }
            SimulationSetup = setup;
            Current = this;
        }

        /// <summary>
        /// The application the last started host runs; a loaded configuration is bound to it.
        /// </summary>
        public static HostApplication Current { get; private set; }

        public override IDatabase Database { get; }

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IWriteWindow WriteWindow { get; }

        public ISetup SimulationSetup { get; private set; }

        public ILINRtTransmitter LinRtTransmitter { get; private set; }

        /// <summary>
        /// The edition flags: false, so the configuration stays locked, unless a caller sets them.
        /// </summary>
        public bool IsCANoePro { get; set; }

        public bool IsCANoeRun { get; set; }

        /// <summary>
        /// The dialog GetSymbolSelectionDialog handed out last.
        /// </summary>
        public SymbolSelectionDialog LastSymbolSelectionDialog { get; private set; }

        public event EventHandler LINHardwareCfgChanged;

        /// <summary>
        /// A symbol selection dialog offering the frames of the LIN databases.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (IDatabaseFile file in Database.GetDatabaseFiles())
            {
                ILINBus bus = LdfDatabase.Open(file.Path, file.Name);
                if (bus == null)
                    continue;
                foreach (ILINFrame frame in bus.LINFrames)
                {
                    items.Add(new SymbolSelectionItem { BusType = BusType.LIN, DatabaseName = file.Name, MessageName = frame.Name, ItemType = SymbolItemType.SymbolItemType_Message });
                    foreach (IMappedSignal signal in frame.MappedSignals)
                    {
                        items.Add(new SymbolSelectionItem { BusType = BusType.LIN, DatabaseName = file.Name, NodeName = ((LdfFrame)frame).Publisher, MessageName = frame.Name, SignalName = signal.Signal.Name, NetworkName = bus.Name, ItemType = SymbolItemType.Signal, FullName = file.Name + "::" + frame.Name + "::" + signal.Signal.Name });
                    }
                }
            }
            foreach (ZenraRo.SystemVariables.ISystemVariable variable in SystemVariables.Variables)
            {
                items.Add(new SymbolSelectionItem { Name = variable.FullName, ItemType = SymbolItemType.SysVar, FullName = variable.FullName });
            }
            LastSymbolSelectionDialog = new SymbolSelectionDialog(items);
            return LastSymbolSelectionDialog;
        }

        /// <summary>
        /// The suppliers named by the slaves' product ids (supplier id, node name).
        /// </summary>
        public SortedList<ushort, string> GetLINSupplierInfos()
        {
            SortedList<ushort, string> suppliers = new SortedList<ushort, string>();
            foreach (IDatabaseFile file in Database.GetDatabaseFiles())
            {
                ILINBus bus = LdfDatabase.Open(file.Path, file.Name);
                if (bus == null)
                    continue;
                foreach (ILINSlaveNode slave in bus.LINSlaveNodes)
                {
                    uint supplier = 0xFFFF;
                    slave.GetSupplierID(ref supplier);
                    if (supplier != 0xFFFF && !suppliers.ContainsKey((ushort)supplier))
                        suppliers.Add((ushort)supplier, slave.Name);
                }
            }
            return suppliers;
        }

        public ILINNetworkInfo GetLinNetworkInfo(uint channel)
        {
            return new HostLinNetworkInfo(new DBLibManager(Database).GetLINNetworkForChannel((ushort)channel) as LdfBus, LinRtTransmitter, (ushort)channel);
        }

        /// <summary>
        /// Tells the blocks that the LIN hardware configuration has changed.
        /// </summary>
        public void RaiseLINHardwareCfgChanged()
        {
            if (LINHardwareCfgChanged != null)
                LINHardwareCfgChanged(this, EventArgs.Empty);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(HostApplicationReference));
        }

        /// <summary>
        /// The system variables of the configuration (none until a caller defines them).
        /// </summary>
        public ZenraRo.SystemVariables.SystemVariablesManager SystemVariables { get; } = new ZenraRo.SystemVariables.SystemVariablesManager();

        public override ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return SystemVariables;
        }

        public override IUtilityFunctions UtilityFunctions { get; } = new HostUtilityFunctions();

        /// <summary>
        /// The configured events (measurement objects) for symbols; part 021's stand-in factory.
        /// </summary>
        public override JaldaNex.IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return mConfiguredEventFactory; }
        }

        /// <summary>Set by the host; the class lists the interface again so that it answers with this one.</summary>
        public new bool IsMeasurementRunning { get; set; }

        /// <summary>
        /// The state monitor hooks handed out, with the buffer of recorded values they share.
        /// </summary>
        public StateMonitor021.HostStateMonitorBuffer StateMonitorBuffer { get; } = new StateMonitor021.HostStateMonitorBuffer();

        public override JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component)
        {
            return new StateMonitor021.HostStateMonitorHook(StateMonitorBuffer);
        }

        private readonly StateMonitor021.HostGlobalMarkersService mGlobalMarkers = new StateMonitor021.HostGlobalMarkersService();

        public override JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService()
        {
            return mGlobalMarkers;
        }

        private readonly StateMonitor021.HostConfiguredEventFactory mConfiguredEventFactory = new StateMonitor021.HostConfiguredEventFactory();

        public override ITimer CreateAnlyzTimer()
        {
            return new StateMonitor021.HostTimer();
        }

        public override ITimer CreateGUITimer()
        {
            return new StateMonitor021.HostTimer();
        }

        public override void ShowSymbolMonitor(IntPtr parentWindow, IList<SymbolSelectionItem> symbols)
        {
            Console.WriteLine("Symbol monitor: {0} symbol(s)", symbols.Count);
        }

        /// <summary>
        /// True once a window asked to stop the measurement.
        /// </summary>
        public bool StopRequested { get; set; }

        public override void StopMeasurement()
        {
            StopRequested = true;
        }

        public override void WriteToTrcWin(string text)
        {
            Console.WriteLine(text);
        }


        /// <summary>
        /// The LIN runtime's reports and the network management window.
        /// </summary>
        public HostLinEvents LinEvents { get; } = new HostLinEvents();

        public ILINRtEvent LinRtEvent
        {
            get { return LinEvents; }
        }

        public ILINChannelStateEvent LinChannelStateEvent
        {
            get { return LinEvents; }
        }

        public ILINNMWindow LinNMWindow
        {
            get { return LinEvents; }
        }

        /// <summary>
        /// The edition with a read-only configuration (set by the host part that runs it).
        /// </summary>
        public bool IsCANoePex { get; set; }
    }
}
