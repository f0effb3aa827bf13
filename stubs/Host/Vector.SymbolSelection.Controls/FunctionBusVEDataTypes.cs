// Stand-in for the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls): the Function Bus value entity data types a symbol filter allows.
using System;

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum FunctionBusVEDataTypes
    {
        eNONE = 0,
        FBVE_INT = 1,
        FBVE_INT64 = 2,
        FBVE_UINT = 4,
        FBVE_UINT64 = 8,
        FBVE_UINT8 = 16,
        FBVE_UINT16 = 32,
        FBVE_UINT32 = 64,
        FBVE_UINT8_ARRAY = 128,
        FBVE_DOUBLE = 256,
        FBVE_BOOL = 512,
    }
}
