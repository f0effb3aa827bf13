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

        public Vector.PopupList.Data.SignalDataTypes VisibleSignalDataTypes { get; set; }

        public Vector.PopupList.Data.EnvVarDataTypes VisibleEnvVarDataTypes { get; set; }

        public Vector.PopupList.Data.EnvVarAccessTypes VisibleEnvVarAccessTypes { get; set; }

        public Vector.PopupList.Data.SysVarDataTypes VisibleSysVarDataTypes { get; set; }

        public Vector.PopupList.Data.SysVarAccessTypes VisibleSysVarAccessTypes { get; set; }

        public Vector.PopupList.Data.SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes { get; set; }
    }
}
