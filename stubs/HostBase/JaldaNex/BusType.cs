// Stand-in for the host's bus type enumeration (namespace JaldaNex); members are the ones the parts name.
namespace JaldaNex
{
    /// <summary>
    /// The kind of bus an application channel belongs to.
    /// </summary>
    public enum BusType
    {
        Unknown = 0,
        None = Unknown,
        CAN = 1,
        LIN = 5,
        FlexRay = 7,
        Ethernet = 11,
        A429 = 13,
        BusType_LIN = LIN,
        bt_CAN = CAN,
        bt_LIN = LIN,
        bt_FlexRay = FlexRay,
        bt_None = None,
        bt_XCP = 20,
        BusType_MOST = 6,
        BusType_AFDX = 12,
        BusType_Ethernet = Ethernet,
        kBusType_Ethernet = Ethernet,
        kBusType_AFDX = BusType_AFDX,
        kBusType_MOST = BusType_MOST,
        BUS_WLAN = 9,

        btyEthernet = Ethernet,
        bsMostLight = BusType_MOST,
        bsMostLight150 = 14,
        BUS_CAN = CAN,

        bsCAN = CAN,
        bsFlexRay = FlexRay,
        bsLIN = LIN,
        bsEthernet = Ethernet,
        Bus_AFDXLine = 16,
        BUS_FLEXRAY = FlexRay,
        BusType_FlexRay = FlexRay,
        btFlexray = FlexRay,
        J1708 = 8,
        J1587 = J1708,
        Bus_J1587 = J1587,
        BUS_J1708 = J1708,
        BusType_None = None,
        BusType_CAN = CAN,
        Bus_LIN = LIN,
        BUS_NONE = None,
        BUS_LIN = LIN,
        BUS_A429 = A429,
        GMLAN = 2,
        BusType_A429 = A429,
        Bus_A429 = A429,
        bus429 = A429,
        INTERNAL = 1000,
        BUS_SPECIFIC_START = 1001,
    }
}
