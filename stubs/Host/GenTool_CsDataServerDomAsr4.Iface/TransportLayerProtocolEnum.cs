// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the transport protocol of an adaptive SOME/IP method or event.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum TransportLayerProtocolEnum
    {
        Udp = 0,
        Tcp = 1,
    }
}
