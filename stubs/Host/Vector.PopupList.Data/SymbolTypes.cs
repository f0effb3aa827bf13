// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the kinds of symbols a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum SymbolTypes
    {
        None = 0,
        Signal = 1,
        EnvironmentVariable = 2,
        SystemVariable = 4,
        ScalingFactors = 8,
        FunctionBusSignalLabel = 16,
        Namespace = 32,
        eNONE = None,
        eSIGNAL = Signal,
        eENV_VAR = EnvironmentVariable,
        eSYS_VAR = SystemVariable,
        eSCALING_FACTORS = ScalingFactors,
        eVAR_FUNCTION_BUS_SIGNAL_LABEL = FunctionBusSignalLabel,
        VNamespace = Namespace,
        EnvVar = EnvironmentVariable,
        SysVar = SystemVariable,
        Message = 64,
    }
}
