// Stand-in for the maker's A2L (ASAP2) reader library: the XCP device settings of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IXcpDeviceConfig : IDeviceConfig
    {
        IXcpProtocolConfig ProtocolConfig { get; }

        /// <summary>
        /// The transport layer: an IXcpCanConfig, IXcpIpConfig, IXcpFlexRayConfig or IXcpLinConfig.
        /// </summary>
        object TransportConfig { get; }
    }
}
