// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a filter of symbol lists.
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The Function Bus value entity data types a symbol filter lets pass.
    /// </summary>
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
