// Stand-in for the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls): the environment variable data types a symbol filter allows.
using System;

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum EnvVarDataTypes
    {
        eNONE = 0,
        eENVVAR_INT = 1,
        eENVVAR_UINT = 2,
        eENVVAR_FLOAT = 4,
        eENVVAR_STRING = 8,
    }
}
