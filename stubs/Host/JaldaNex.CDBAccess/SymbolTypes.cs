// Stand-in for the symbol kinds of the host's database access (namespace JaldaNex.CDBAccess).

namespace JaldaNex.CDBAccess
{
    [System.Flags]
    public enum SymbolTypes
    {
        None = 0,
        Signal = 1,
        EnvironmentVariable = 2,
        SystemVariable = 4,
    }
}
