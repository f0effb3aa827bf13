// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a filter of symbol lists.
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The signal data types a symbol filter lets pass.
    /// </summary>
    [Flags]
    public enum SignalDataTypes
    {
        eNONE = 0,
        eSTUPID_INT = 1,
        eSTUPID_UINT = 2,
        eSTUPID_DOUBLE = 4,
        eSTUPID_INT64 = 8,
        eSTUPID_UINT64 = 16,
        None = eNONE,
        Integer = eSTUPID_INT,
        Float64 = eSTUPID_DOUBLE,
        Float32 = eSTUPID_DOUBLE,
        String = 32,
        Raw = 64,
    }
}
