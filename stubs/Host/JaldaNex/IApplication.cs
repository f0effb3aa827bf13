// Stand-in for the host's application interface (namespace JaldaNex): the host's services a part reaches through it.
using System.Windows.Forms;

namespace JaldaNex
{
    /// <summary>
    /// The host application object handed to a part's start class.
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// The databases of the configuration.
        /// </summary>
        JaldaNex.Database.IDatabase Database { get; }

        /// <summary>
        /// The global options.
        /// </summary>
        IOptions Options { get; }

        /// <summary>
        /// The channel configuration.
        /// </summary>
        IConfiguration Configuration { get; }

        /// <summary>
        /// The host's write window.
        /// </summary>
        IWriteWindow WriteWindow { get; }

        /// <summary>
        /// Hands a key the part did not use to the host.
        /// </summary>
        void KeyDown(object sender, KeyEventArgs e);

        /// <summary>
        /// Hands a key the part did not use to the host.
        /// </summary>
        void KeyUp(object sender, KeyEventArgs e);

        /// <summary>
        /// Shows the online help page with the given id.
        /// </summary>
        void ShowHelp(uint helpId);

        /// <summary>
        /// Returns the host's symbol selection dialog.
        /// </summary>
        object GetSymbolSelectionDialog();

        IConfiguredEventFactory ConfiguredEventFactory { get; }

        IMeasurement Measurement { get; }
    

        /// <summary>
        /// True from the start of a measurement until its end.
        /// </summary>
        bool IsMeasurementRunning { get; }

        /// <summary>
        /// The host's settings folder (the name the callers use).
        /// </summary>
        string CANoeSettingsFolder { get; }
        /// <summary>
        /// The host's system variables.
        /// </summary>
        ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager();

        /// <summary>
        /// The host's user interface helpers.
        /// </summary>
        IUtilityFunctions UtilityFunctions { get; }


        /// <summary>
        /// Creates the data path of a state monitor window.
        /// </summary>
        JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component);

        /// <summary>
        /// Returns the global markers service.
        /// </summary>
        JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService();

        /// <summary>
        /// Creates a timer that ticks in the analysis thread.
        /// </summary>
        ITimer CreateAnlyzTimer();

        /// <summary>
        /// Creates a timer that ticks in the GUI thread.
        /// </summary>
        ITimer CreateGUITimer();

        /// <summary>
        /// Shows the symbol monitor for the given symbols.
        /// </summary>
        void ShowSymbolMonitor(System.IntPtr parentWindow, System.Collections.Generic.IList<SymbolSelectionItem> symbols);

        /// <summary>
        /// Stops the measurement.
        /// </summary>
        void StopMeasurement();

        /// <summary>
        /// Writes a line into the trace window.
        /// </summary>
        void WriteToTrcWin(string text);

        /// <summary>
        /// The host's global lock of the user interface (held while the host loads or changes the configuration).
        /// </summary>
        IGlobalGUILock GlobalGUILock { get; }

        /// <summary>
        /// The host's symbol access (part 038).
        /// </summary>
        Vector.SymbolAccess.ISymbolAccess SymbolAccess { get; }

        /// <summary>
        /// The host's list of the symbols used last.
        /// </summary>
        Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList();

        /// <summary>
        /// The host's tool tips of symbols.
        /// </summary>
        ISymbolTooltipProvider GetSymbolTooltipProvider();

        /// <summary>
        /// Creates the host's start-value service for a start values window.
        /// </summary>
        JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager();

        /// <summary>
        /// True for the reduced edition that shows no start values window.
        /// </summary>
        bool IsCANalyzerFun { get; }

        /// <summary>
        /// The host's service for visual sequences.
        /// </summary>
        JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get; }

        /// <summary>
        /// The host's replay helpers.
        /// </summary>
        IReplayUtilities ReplayUtilities { get; }
        bool IsCANalyzerExpert { get; }

        bool IsCANalyzerPro { get; }

        object SystemVariableManagerWritable { get; }

        ISerializationTargetChooser CreateSerializationTargetChooser(SerializationTarget target);
    }
}
