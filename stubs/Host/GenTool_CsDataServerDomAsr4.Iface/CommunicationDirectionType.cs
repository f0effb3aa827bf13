// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the direction of a communication port (IN, OUT).
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum CommunicationDirectionType
    {
        IN = 0,
        OUT = 1,
    }
}
