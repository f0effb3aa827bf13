// Host stand-in for part 018: the application object the offline mode window gets (help); it records the help
// topics shown. Serializable, so a saved configuration carries it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex;

namespace HostStart.Offline018
{
    [Serializable]
    public class OfflineApplication018 : JaldaNex.IApplication
    {
        public List<uint> HelpTopics { get; } = new List<uint>();

        public JaldaNex.Database.IDatabase Database
        {
            get { return null; }
        }

        public IOptions Options
        {
            get { return null; }
        }

        public IConfiguration Configuration
        {
            get { return null; }
        }

        public IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return null; }
        }

        public IMeasurement Measurement
        {
            get { return null; }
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
            return null;
        }

        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return null;
        }

        public IUtilityFunctions UtilityFunctions
        {
            get { return null; }
        }

        public bool IsMeasurementRunning
        {
            get { return false; }
        }

        public string CANoeSettingsFolder
        {
            get { return System.IO.Path.GetTempPath(); }
        }

        public JaldaNex.IGlobalGUILock GlobalGUILock { get { return null; } }

        public Vector.SymbolAccess.ISymbolAccess SymbolAccess { get { return null; } }

        public Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList() { return null; }

        public JaldaNex.ISymbolTooltipProvider GetSymbolTooltipProvider() { return null; }

        public JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager() { return null; }

        public bool IsCANalyzerFun { get { return false; } }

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

        public JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get { return null; } }

        public JaldaNex.IReplayUtilities ReplayUtilities { get { return null; } }

        public bool IsCANwinInteractiveMode { get { return false; } }

        public JaldaNex.IUsedFiles UsedFiles { get { return null; } }
    }
}
