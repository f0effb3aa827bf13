// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a filter of symbol lists.
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The system variable data types a symbol filter lets pass.
    /// </summary>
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
        None = eNONE,
        Integer = eSV_INT,
        Float = eSV_DOUBLE,
        String = eSV_STRING,
        Int64 = eSV_INT64,
        IntArray = eSV_TABLE,
        FloatArray = eSV_TABLE,
        Bytes = eSV_TABLE,
    }
}
