// Stand-in for the bus filter of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// The buses whose symbols the dialog shows.
    /// </summary>
    public enum BusTypes
    {
        All = 0,
        LIN = 1,
        AFDX = 12,
        CAN = 2,
        FlexRay = 7,
        J1587 = 16,
        BusType_A429 = 13,
        A429 = 13,
        eNONE = 0,
        eBUSTYPE_CAN = 0x100,
        eBUSTYPE_LIN = 0x200,
        eBUSTYPE_FLEXRAY = 0x400,
        eBUSTYPE_ETHERNET = 0x800,
        eBUSTYPE_AFDX = 0x1000,
        eBUSTYPE_A429 = 0x2000,
    }
}
