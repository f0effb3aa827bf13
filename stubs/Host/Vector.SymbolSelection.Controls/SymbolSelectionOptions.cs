// Stand-in for the options of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// What the symbol selection dialog offers.
    /// </summary>
    public class SymbolSelectionOptions
    {
        public bool MultiSelect { get; set; }

        public BusTypes VisibleBusTypes { get; set; }

        public bool Hexadecimal { get; set; }
        public bool ShowPredefinedSignals { get; set; }

        public bool ShowBusStatisticSignals { get; set; }

        public bool ShowSymbolsWithoutTxNode { get; set; }

        public JaldaNex.CDBAccess.SignalDataTypes VisibleSignalDataTypes { get; set; }

        public JaldaNex.CDBAccess.EnvVarDataTypes VisibleEnvVarDataTypes { get; set; }

        public JaldaNex.CDBAccess.EnvVarAccessTypes VisibleEnvVarAccessTypes { get; set; }

        public JaldaNex.SystemVariables.SysVarDataTypes VisibleSysVarDataTypes { get; set; }

        public JaldaNex.SystemVariables.SysVarAccessTypes VisibleSysVarAccessTypes { get; set; }

        public JaldaNex.SystemVariables.SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes { get; set; }
    }
}
