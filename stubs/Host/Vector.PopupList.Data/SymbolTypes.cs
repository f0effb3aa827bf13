// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the kinds of symbols a popup list offers.
using System;

namespace Vector.PopupList.Data
{
    [Flags]
    public enum SymbolTypes
    {
        eNONE = 0,
        eSIGNAL = 1,
        eSYS_VAR = 2,
        eENV_VAR = 4,
        eSCALING_FACTORS = 8,
        eVAR_FUNCTION_BUS_SIGNAL_LABEL = 16,
        VNamespace = 32,
    }
}
