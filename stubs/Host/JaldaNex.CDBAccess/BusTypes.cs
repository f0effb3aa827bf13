// Stand-in for the bus filter of the host's database access (namespace JaldaNex.CDBAccess).

namespace JaldaNex.CDBAccess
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
    }
}
