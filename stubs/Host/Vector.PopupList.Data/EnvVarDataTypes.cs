// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a filter of symbol lists.
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The environment variable data types a symbol filter lets pass.
    /// </summary>
    [Flags]
    public enum EnvVarDataTypes
    {
        eNONE = 0,
        eENVVAR_INT = 1,
        eENVVAR_UINT = 2,
        eENVVAR_FLOAT = 4,
        eENVVAR_STRING = 8,
        None = eNONE,
        Integer = eENVVAR_INT,
        Float = eENVVAR_FLOAT,
        String = eENVVAR_STRING,
        Data = 16,
    }
}
