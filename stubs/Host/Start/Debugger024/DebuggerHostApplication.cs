// Host stand-in for part 024: the application object the host hands the debugger; keys the debugger does not use and
// help requests go to the host, which the stand-in notes.
using System;
using System.Windows.Forms;
using JaldaNex;

namespace HostStart.Debugger024
{
    public class DebuggerHostApplication : IApplication
    {
        public DebuggerHostApplication()
        {
            HostOptions = new HostOptions();
        }

        public HostOptions HostOptions { get; private set; }

        /// <summary>The last key handed to the host (-1: none) and the last help page asked for.</summary>
        public Keys LastKey { get; private set; } = Keys.None;

        public uint? LastHelpId { get; private set; }

        public JaldaNex.Database.IDatabase Database
        {
            get { return null; }
        }

        public IOptions Options
        {
            get { return HostOptions; }
        }

        public IConfiguration Configuration
        {
            get { return null; }
        }

        public IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            LastKey = e.KeyData;
        }

        public void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public void ShowHelp(uint helpId)
        {
            LastHelpId = helpId;
            Console.WriteLine("help page {0}", helpId);
        }

        public object GetSymbolSelectionDialog()
        {
            return null;
        }

        /// <summary>
        /// The system variables (none defined).
        /// </summary>
        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return mSystemVariables;
        }

        private readonly ZenraRo.SystemVariables.SystemVariablesManager mSystemVariables = new ZenraRo.SystemVariables.SystemVariablesManager();

        public IUtilityFunctions UtilityFunctions { get; } = new HostStart.Lin.HostUtilityFunctions();

        /// <summary>
        /// No configured events here (the AFDX filter block's host, Part006, has its own).
        /// </summary>
        public IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return null; }
        }

        public IMeasurement Measurement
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
    }
}
