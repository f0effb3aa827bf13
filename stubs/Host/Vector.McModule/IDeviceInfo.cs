// Stand-in for the maker's A2L (ASAP2) reader library: which protocol and transport layer of the A2L a device uses (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IDeviceInfo
    {
        EnumProtocolType ProtocolType { get; set; }
        EnumXcpTransportType TransportType { get; set; }
        string TransportLayerInstanceName { get; set; }
    }
}
