// Host stand-in for part 008: the application object the CAN filter block gets; it is also the host's CAN service
// (filter block hooks, GMLan channels) and serves the database files given on the command line.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.Afdx006;
using HostStart.Lin;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanApplication : JaldaNex.IApplication, ICANApplication, IGMLanUtils, System.Runtime.Serialization.ISerializable
    {
        public CanApplication(int channels, IEnumerable<string> databaseFiles)
        {
            Options = new AfdxOptions();
            Configuration = new AfdxConfiguration(channels);
            Measurement = new AfdxMeasurement();
            ConfiguredEventFactory = new CanConfiguredEventFactory();
            Database = new HostDatabase(databaseFiles);
            Current = this;
        }

        public List<CanFilterBlockHook> Hooks { get; } = new List<CanFilterBlockHook>();

        public List<uint> HelpTopics { get; } = new List<uint>();

        public JaldaNex.Database.IDatabase Database { get; private set; }

        public IOptions Options { get; private set; }

        public IConfiguration Configuration { get; private set; }

        public IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public IConfiguredEventFactory ConfiguredEventFactory { get; private set; }

        public IMeasurement Measurement { get; private set; }

        public IGMLanUtils GMLanUtils
        {
            get { return this; }
        }

        public bool IsGMLan(ushort channel)
        {
            return false;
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

        public object GetSymbolSelectionDialog()
        {
            return new Vector.SymbolSelection.Controls.SymbolSelectionDialog(new List<SymbolSelectionItem>());
        }

        public ICANFilterBlockHook CreateCANFilterBlockHook(object filterBlock)
        {
            CanFilterBlockHook hook = new CanFilterBlockHook();
            Hooks.Add(hook);
            return hook;
        }

        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return null;
        }

        public IUtilityFunctions UtilityFunctions
        {
            get { return null; }
        }

        public bool IsMeasurementRunning { get { return false; } }

        public string CANoeSettingsFolder { get { return System.IO.Path.GetTempPath(); } }

        public JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component)
        {
            return null;
        }

        public JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService()
        {
            return null;
        }

        public ITimer CreateAnlyzTimer()
        {
            return null;
        }

        public ITimer CreateGUITimer()
        {
            return null;
        }

        public void ShowSymbolMonitor(IntPtr parentWindow, System.Collections.Generic.IList<SymbolSelectionItem> symbols)
        {
        }

        public void StopMeasurement()
        {
        }

        public void WriteToTrcWin(string text)
        {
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
        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static CanApplication Current { get; private set; }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.SetType(typeof(CanApplicationReference));
        }
    }
}
