// Stand-in for the host's generator symbol type (namespace JaldaNex.SignalGenerators); members are the names the callers
// use (several spellings name one kind).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// The kind of symbol a generator writes.
    /// </summary>
    public enum SymbolType
    {
        Undefined = 0,
        Signal = 1,
        EnvironmentVariable = 2,
        SysVar = 3,
        SysVarArrayElement = 4,
        FBPort = 5,
        FBVE = 6,
        XCP = 7,
        CCP = 8,
        RpcPrototype = 9,
        SYMBOLTYPE_CAPLVARIABLE = 10,
        SYMBOLTYPE_SIGNALGROUP = 11,
        SYMBOLTYPE_VARIABLE = 12,
        SYMBOLTYPE_EMPTY = Undefined,
        SYMBOLTYPE_MESSAGESIGNAL = Signal,
        SYMBOLTYPE_ENVIRONMENTALVARIABLE = EnvironmentVariable,
        SYMBOLTYPE_SYSTEMVARIABLE = SysVar,
        CAN = Signal,
        ENV = EnvironmentVariable,
        SIG_SYMBOL_TYPE_SIGNAL = Signal,
        Signal_DBC = Signal,
        stSignal = Signal,
        synSignal = Signal,
        synBusSymbol = 13,
        Frame = 100,
    }
}
