// Host stand-in for part 036: the application object the XCP configurator gets (measurement, configuration,
// options, used files, write window, GUI timers); it records the help topics shown.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.Lin;
using HostStart.StateMonitor021;
using JaldaNex;

namespace HostStart.Xcp036
{
    [Serializable]
    public class XcpApplication : JaldaNex.IApplication
    {
        private readonly XcpMeasurement mMeasurement = new XcpMeasurement();
        private readonly XcpConfiguration mConfiguration = new XcpConfiguration();
        private readonly XcpOptions mOptions = new XcpOptions();
        private readonly XcpUsedFiles mUsedFiles = new XcpUsedFiles();
        [NonSerialized]
        private HostWriteWindow mWriteWindow;

        public List<uint> HelpTopics { get; } = new List<uint>();

        public XcpMeasurement XcpMeasurement { get { return mMeasurement; } }
        public XcpConfiguration XcpConfiguration { get { return mConfiguration; } }
        public XcpOptions XcpOptions { get { return mOptions; } }
        public XcpUsedFiles XcpUsedFiles { get { return mUsedFiles; } }
        public HostWriteWindow HostWriteWindow { get { return mWriteWindow ?? (mWriteWindow = new HostWriteWindow()); } }

        public JaldaNex.Database.IDatabase Database { get { return null; } }
        public IOptions Options { get { return mOptions; } }
        public IConfiguration Configuration { get { return mConfiguration; } }
        public IWriteWindow WriteWindow { get { return HostWriteWindow; } }
        public IConfiguredEventFactory ConfiguredEventFactory { get { return null; } }
        public IMeasurement Measurement { get { return mMeasurement; } }
        public void KeyDown(object sender, KeyEventArgs e) { }
        public void KeyUp(object sender, KeyEventArgs e) { }

        public void ShowHelp(uint helpId)
        {
            HelpTopics.Add(helpId);
            Console.WriteLine("Help topic {0}", helpId);
        }

        public object GetSymbolSelectionDialog() { return null; }
        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager() { return null; }
        public IUtilityFunctions UtilityFunctions { get { return null; } }
        public bool IsMeasurementRunning { get { return mMeasurement.Running; } }
        public string CANoeSettingsFolder { get { return System.IO.Path.GetTempPath(); } }
        public JaldaNex.IGlobalGUILock GlobalGUILock { get { return null; } }
        public Vector.SymbolAccess.ISymbolAccess SymbolAccess { get { return null; } }
        public Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList() { return null; }
        public JaldaNex.ISymbolTooltipProvider GetSymbolTooltipProvider() { return null; }
        public JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager() { return null; }
        public bool IsCANalyzerFun { get { return false; } }
        public bool IsCANalyzerExpert { get { return false; } }
        public bool IsCANalyzerPro { get { return false; } }
        public object SystemVariableManagerWritable { get { return null; } }
        public JaldaNex.ISerializationTargetChooser CreateSerializationTargetChooser(JaldaNex.SerializationTarget target) { return null; }
        public JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get { return null; } }
        public JaldaNex.IReplayUtilities ReplayUtilities { get { return null; } }
        public bool IsCANwinInteractiveMode { get { return false; } }
        public JaldaNex.IUsedFiles UsedFiles { get { return mUsedFiles; } }
        public ITimer CreateAnlyzTimer() { return new HostTimer(); }
        public ITimer CreateGUITimer() { return new HostTimer(); }
        public JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component) { return null; }
        public JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService() { return null; }
        public void ShowSymbolMonitor(System.IntPtr parentWindow, System.Collections.Generic.IList<SymbolSelectionItem> symbols) { }
        public void StopMeasurement() { mMeasurement.End(); }
        public void WriteToTrcWin(string text) { Console.WriteLine(text); }
    }
}
