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
    }
}
