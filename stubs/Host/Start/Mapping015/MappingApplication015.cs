// Host stand-in for part 015: the host application the mapping dialog gets, of the host flavour that reports the
// licence variant that locks editing (IsCANoePex, on unless a caller clears it), with the host's symbol access
// (part 038) over its system variables and database, its configured event factory and its symbol selection dialog.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using HostStart.Lin;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Interfaces;
using Vector.SymbolSelection.Controls;
using ZenraRo.Simulation;
using ZenraRo.SystemVariables;

namespace HostStart.Mapping015
{
    public class MappingApplication015 : HostApplicationBase, ZenraRo.IApplication
    {
        private readonly Vector.SymbolAccess.SymbolAccess mSymbolAccess;

        /// <summary>
        /// The host's symbol access over the system variables of the definition file (when one is given) and the
        /// database file (when one is given).
        /// </summary>
        public MappingApplication015(string variablesPath, string databasePath)
        {
            SystemVariables = new SystemVariablesManager();
            if (!string.IsNullOrEmpty(variablesPath))
            {
                SystemVariables.Load(variablesPath);
            }
            mSymbolAccess = SymbolAccessHost.Create(databasePath, null, SystemVariables);
            ConfiguredEventFactory = new MappingEventFactory015(this);
            WriteWindow = new HostWriteWindow();
            IsCANoePex = true;
        }

        public SystemVariablesManager SystemVariables { get; private set; }

        /// <summary>
        /// The mapping groups of a new configuration: the default runtime group with one logical group.
        /// </summary>
        public ObservableCollection<IRtGroupModel> CreateConfigurationGroups()
        {
            RtGroupModel defaultGroup = new RtGroupModel("Default", true, true);
            defaultGroup.LogicalGroupModelList.Add(new LogicalGroupModel(defaultGroup.GetNextLogicalGroupName(), true, defaultGroup));
            return new ObservableCollection<IRtGroupModel> { defaultGroup };
        }

        /// <summary>
        /// The licence variant that locks editing; on unless a caller clears it.
        /// </summary>
        public bool IsCANoePex { get; set; }

        /// <summary>Set by the host; the class lists the interface again so that it answers with this one.</summary>
        public new bool IsMeasurementRunning { get; set; }

        /// <summary>
        /// The symbol selection dialog handed out last.
        /// </summary>
        public SymbolSelectionDialog LastSymbolSelectionDialog { get; private set; }

        public override IWriteWindow WriteWindow { get; }

        public ISetup SimulationSetup { get { return null; } }

        public bool IsCANoePro { get { return true; } }

        public bool IsCANoeRun { get { return false; } }

        /// <summary>
        /// A new selection dialog over the symbols of the symbol access (signals, environment and system variables).
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            Vector.SymbolSelection.SymbolDataSources sources = new Vector.SymbolSelection.SymbolDataSources();
            sources.AdviseDataSource(mSymbolAccess);
            LastSymbolSelectionDialog = new SymbolSelectionDialog(sources.ReadSymbols(false));
            return LastSymbolSelectionDialog;
        }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        public override ISystemVariablesManager GetSystemVariablesManager()
        {
            return SystemVariables;
        }

        public override IUtilityFunctions UtilityFunctions { get; } = new HostUtilityFunctions();

        public override Vector.SymbolAccess.ISymbolAccess SymbolAccess
        {
            get { return mSymbolAccess; }
        }
    }
}
