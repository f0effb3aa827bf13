// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): how the data type of an I-SIGNAL is given.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum DataTypePolicyEnum
    {
        LEGACY = 0,
        NETWORK_REPRESENTATION_FROM_COMPONENT_PORT = 1,
        OVERRIDE = 2,
        TRANSFORMING_I_SIGNAL = 3,
        ASSISTED_BYTE_ORDER = 4,
        ASSISTED_PROPS = 5,
        NETWORK_REPRESENTATION_PROPS = 6,
        OVERRIDE_COM = 7,
    }
}
