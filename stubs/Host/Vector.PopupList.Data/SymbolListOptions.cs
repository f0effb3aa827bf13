// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the filter of a symbol popup list.

namespace Vector.PopupList.Data
{
    public class SymbolListOptions
    {
        public SignalDataTypes VisibleSignalDataTypes { get; set; }

        public EnvVarDataTypes VisibleEnvVarDataTypes { get; set; }

        public SysVarDataTypes VisibleSysVarDataTypes { get; set; }

        public EnvVarAccessTypes VisibleEnvVarAccessTypes { get; set; }

        public SysVarAccessTypes VisibleSysVarAccessTypes { get; set; }

        public BusTypes VisibleBusTypes { get; set; }

        public SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes { get; set; }

        public bool ShowSymbolsWithoutTxNode { get; set; }

        public FunctionBusVEDataTypes VisibleFunctionBusVEDataTypes { get; set; }
    }
}
