// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a filter of symbol lists.
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The buses whose signals a symbol filter lets pass.
    /// </summary>
    [Flags]
    public enum BusTypes
    {
        eNONE = 0,
        eBUSTYPE_CAN = 1,
        eBUSTYPE_LIN = 2,
        eBUSTYPE_FLEXRAY = 4,
        eBUSTYPE_ETHERNET = 8,
        eBUSTYPE_AFDX = 16,
        eBUSTYPE_A429 = 32,
    }
}
