// Stand-in for the options of the host's symbol explorer control (namespace Vector.SymbolSelection.Controls): the
// symbols it shows.
namespace Vector.SymbolSelection.Controls
{
    public class SymbolSelectionControlOptions
    {
        public bool MultiSelect { get; set; }

        public BusTypes VisibleBusTypes { get; set; }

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
