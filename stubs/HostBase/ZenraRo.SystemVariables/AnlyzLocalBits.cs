// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): the analysis-local bit of a symbol
// filter's analysis modes (Vector.SymbolAccess.SysVarAnlyzLocalModes.eSTATISTIC_R).
namespace ZenraRo.SystemVariables
{
    public enum AnlyzLocalBits
    {
        AnlyzLocalNone = 0,
        AnlyzLocalSet = 1
    }
}
