// Stand-in for the symbol kinds of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// The kinds of symbols the dialog offers.
    /// </summary>
    public enum SymbolTypes
    {
        All = 0,
        Messages = 1,
        Network = 2,
        Node = 4,
        EnvVar = 8,
        SysVar = 16,
        Signal = 32,
        Env = 64,
        Export2Signal = 128,
        CANFrame = 256,
        AllECU = 512,
        DatabaseMessages = Messages,
        DatabaseNodes = Node,
        DatabasePdus = 1024,
        Nodes = Node,
        Variables = 1<<24,
        SystemVariables = 1<<25,
        Message = Messages,
        eSIGNAL = Signal,
        eSYSTEM_VARIABLE = SysVar,
        eENVIRONMENT_VARIABLE = EnvVar,
        eSCALING_FACTORS = 2048,
        eVAR_FUNCTION_BUS_SIGNAL_LABEL = 4096,
        eNamespace = 8192,
        eFunction = 16384,
        eFunctionPrototype = 32768,
        ePhysicalConstant = 65536,
        eSysVar = SysVar,
        VSignal = Signal,
        VEnvVar = EnvVar,
        VSysVar = SysVar,
        VNamespace = eNamespace,
        VFunctionBusValue = 131072,
    }
}
