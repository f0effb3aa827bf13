// Host stand-in for part 020: the application object with the configuration's database file (signals and environment
// variables of a CAN database in its text form), system variables, the symbol access over both (part 038), the symbol
// selection dialog, the start-value service, options, the global GUI lock and the settings folder (can.ini).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.DataAccessLayer.NET;
using JaldaNex.StartValuesService;
using Vector.SymbolSelection.Controls;
using ZenraRo.Simulation;
using ZenraRo.SystemVariables;

namespace HostStart.StartValues020
{
    /// <summary>
    /// The host application for the start values window; saved configurations refer to it, not copy it.
    /// </summary>
    [Serializable]
    public class StartValuesApplication : HostApplicationBase, ZenraRo.IApplication, ISerializable
    {
        private readonly Dictionary<string, object> mSignalValues = new Dictionary<string, object>();
        private readonly Dictionary<string, object> mEnvVarValues = new Dictionary<string, object>();
        private readonly Dictionary<string, object> mInitialValues = new Dictionary<string, object>();
        private Vector.SymbolAccess.ISymbolAccess mSymbolAccess;

        /// <summary>
        /// The application over a database file (optional) and a settings folder (optional; a temporary one else).
        /// </summary>
        public StartValuesApplication(string databasePath, string settingsFolder)
        {
            DatabasePath = databasePath;
            if (!string.IsNullOrEmpty(databasePath))
            {
                DatabaseFile = JaldaNex.DataAccessLayer.NET.Database.Load(databasePath, Path.GetFileNameWithoutExtension(databasePath));
            }
            CANoeSettingsFolder = settingsFolder ?? Path.Combine(Path.GetTempPath(), "StartValuesHost");
            Directory.CreateDirectory(CANoeSettingsFolder);
            Database = new HostStart.Lin.HostDatabase(string.IsNullOrEmpty(databasePath) ? new string[0] : new[] { databasePath });
            Options = new HostStart.Lin.HostOptions();
            Configuration = new HostStart.Afdx006.AfdxConfiguration(1);
            GlobalGUILock = new HostGlobalGUILock();
            ConfiguredEventFactory = new HostConfiguredEventFactory();
            StartValuesManager = new HostStartValuesManager(this);
            Current = this;
        }

        /// <summary>
        /// The application the last started host runs; a loaded configuration is bound to it.
        /// </summary>
        public static StartValuesApplication Current { get; private set; }

        public string DatabasePath { get; private set; }

        /// <summary>
        /// The database file read, null without one.
        /// </summary>
        public JaldaNex.DataAccessLayer.NET.Database DatabaseFile { get; private set; }

        /// <summary>
        /// The values the signals have now (raw), by qualified signal name.
        /// </summary>
        public IDictionary<string, object> SignalValues
        {
            get { return mSignalValues; }
        }

        /// <summary>
        /// The values the environment variables have now (raw), by qualified name; one not set has its initial value.
        /// </summary>
        public IDictionary<string, object> EnvVarValues
        {
            get { return mEnvVarValues; }
        }

        /// <summary>
        /// The system variables of the configuration.
        /// </summary>
        public SystemVariablesManager SystemVariables { get; } = new SystemVariablesManager();

        /// <summary>
        /// Defines a system variable; its value now is also its initial value.
        /// </summary>
        public ISystemVariable DefineSystemVariable(string nameSpace, string name, object value)
        {
            ISystemVariable variable = SystemVariables.Define(nameSpace, name, value, string.Empty);
            mInitialValues[variable.FullName] = value is Array ? ((Array)value).Clone() : value;
            return variable;
        }

        /// <summary>
        /// Reads the system variables of a definition file; their start values are their initial values.
        /// </summary>
        public void LoadSystemVariables(string path)
        {
            SystemVariables.Load(path);
            foreach (ISystemVariable variable in SystemVariables.Variables)
            {
                if (!mInitialValues.ContainsKey(variable.FullName))
                {
                    mInitialValues[variable.FullName] = variable.Value;
                }
            }
        }

        /// <summary>
        /// The initial value of a system variable, null when it has none.
        /// </summary>
        public object GetInitialValue(ISystemVariable variable)
        {
            object value;
            return variable != null && mInitialValues.TryGetValue(variable.FullName, out value) ? (value is Array ? ((Array)value).Clone() : value) : null;
        }

        /// <summary>
        /// The service that writes the start values; the host hands it the window (its adapter).
        /// </summary>
        public HostStartValuesManager StartValuesManager { get; private set; }

        public override IDatabase Database { get; }

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public ISetup SimulationSetup { get { return null; } }

        public bool IsCANoePro { get { return true; } }

        public bool IsCANoeRun { get { return false; } }

        public bool IsCANoePex { get; set; }

        /// <summary>Set by the host; the class lists the interface again so that it answers with this one.</summary>
        public new bool IsCANalyzerFun { get; set; }

        public override IGlobalGUILock GlobalGUILock { get; }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        /// <summary>Set by the host; the class lists the interface again so that it answers with this one.</summary>
        public new bool IsMeasurementRunning { get; set; }

        public override string CANoeSettingsFolder { get; }

        public override IUtilityFunctions UtilityFunctions { get; } = new HostStart.Lin.HostUtilityFunctions();

        /// <summary>
        /// The dialog GetSymbolSelectionDialog handed out last.
        /// </summary>
        public SymbolSelectionDialog LastSymbolSelectionDialog { get; private set; }

        /// <summary>
        /// The symbol access over the database file and the system variables, created on first use.
        /// </summary>
        public override Vector.SymbolAccess.ISymbolAccess SymbolAccess
        {
            get { return mSymbolAccess ?? (mSymbolAccess = SymbolAccessHost.Create(DatabasePath, DatabaseFile != null ? DatabaseFile.Name : null, SystemVariables)); }
        }

        /// <summary>
        /// A symbol selection dialog offering the signals and environment variables of the database and the system
        /// variables.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            LastSymbolSelectionDialog = new SymbolSelectionDialog(GetSymbols());
            return LastSymbolSelectionDialog;
        }

        /// <summary>
        /// The symbols of the database's signals and environment variables and of the system variables.
        /// </summary>
        internal List<SymbolSelectionItem> GetSymbols()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            if (DatabaseFile != null)
            {
                foreach (DatabaseFrame frame in DatabaseFile.Frames)
                {
                    foreach (DatabaseSignal signal in frame.Signals)
                    {
                        items.Add(HostDbSignal.CreateSymbol(DatabaseFile.Name, frame, signal));
                    }
                }
                foreach (DatabaseEnvVar envVar in DatabaseFile.EnvVars)
                {
                    items.Add(HostEnvVar.CreateSymbol(DatabaseFile.Name, envVar));
                }
            }
            foreach (ISystemVariable variable in SystemVariables.Variables)
            {
                items.Add(HostConfiguredSysVar.CreateSymbol(variable, -1));
            }
            return items;
        }

        public override ISystemVariablesManager GetSystemVariablesManager()
        {
            return SystemVariables;
        }

        public override IStartValuesManager CreateStartValuesManager()
        {
            return StartValuesManager;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(StartValuesApplicationReference));
        }
    }
}
