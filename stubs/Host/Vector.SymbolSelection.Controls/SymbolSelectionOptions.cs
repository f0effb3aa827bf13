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

        public SignalDataTypes VisibleSignalDataTypes { get; set; }

        public EnvVarDataTypes VisibleEnvVarDataTypes { get; set; }

        public SysVarDataTypes VisibleSysVarDataTypes { get; set; }

        public Vector.SymbolSelection.SysVarAccessTypes VisibleSysVarAccessTypes { get; set; }

        public SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes { get; set; }

        public bool ShowSymbolsWithoutTxNode { get; set; }

        public bool ShowPredefinedSignals { get; set; }

        public bool ShowSubCommunicationObjects { get; set; }
    }
}
