// Stand-in for the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls): the signal data types a symbol filter allows.
using System;

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum SignalDataTypes
    {
        eNONE = 0,
        eSTUPID_INT = 1,
        eSTUPID_UINT = 2,
        eSTUPID_DOUBLE = 4,
        eSTUPID_INT64 = 8,
        eSTUPID_UINT64 = 16,
    }
}
