// Stand-in for the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls): the system variable data types a symbol filter allows.
using System;

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum SysVarDataTypes
    {
        eNONE = 0,
        eSV_INT = 1,
        eSV_UINT = 2,
        eSV_DOUBLE = 4,
        eSV_STRING = 8,
        eSV_TABLE = 16,
        eSV_INT64 = 32,
        eSV_UINT64 = 64,
    }
}
