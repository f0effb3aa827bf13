// Stand-in for the maker popup list's symbol filter (namespace Vector.PopupList.Data).

namespace Vector.PopupList.Data
{
    public class SymbolListOptions
    {
        public SignalDataTypes VisibleSignalDataTypes { get; set; }

        public EnvVarDataTypes VisibleEnvVarDataTypes { get; set; }

        public SysVarDataTypes VisibleSysVarDataTypes { get; set; }

        public BusTypes VisibleBusTypes { get; set; }

        public EnvVarAccessTypes VisibleEnvVarAccessTypes { get; set; }

        public SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes { get; set; }

        public SysVarAccessTypes VisibleSysVarAccessTypes { get; set; }

        public bool ShowSymbolsWithoutTxNode { get; set; }

        public FunctionBusVEDataTypes VisibleFunctionBusVEDataTypes { get; set; }
    }
}
