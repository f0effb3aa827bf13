// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the buses whose signals a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum BusTypes
    {
        None = 0,
        Can = 1,
        Lin = 2,
        Flexray = 4,
        MostLight = 8,
        MostLight150 = 16,
        Ethernet = 32,
        CAN = Can,
        LIN = Lin,
        FlexRay = Flexray,
        CanFd = Can,
        AFDX = 128,
        A429 = 256,
        eNONE = None,
        eBUSTYPE_CAN = Can,
        eBUSTYPE_LIN = Lin,
        eBUSTYPE_FLEXRAY = Flexray,
        eBUSTYPE_ETHERNET = Ethernet,
        eBUSTYPE_AFDX = AFDX,
        eBUSTYPE_A429 = A429,
    }
}
