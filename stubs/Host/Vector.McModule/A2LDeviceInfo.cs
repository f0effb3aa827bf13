// Stand-in for the maker's A2L (ASAP2) reader library: a protocol and transport layer of the file
// (namespace Vector.McModule).
namespace Vector.McModule
{
    internal class A2LDeviceInfo : IDeviceInfo
    {
        public EnumProtocolType ProtocolType { get; set; }
        public EnumXcpTransportType TransportType { get; set; }
        public string TransportLayerInstanceName { get; set; } = string.Empty;

        /// <summary>
        /// The IF_DATA block the settings are read from.
        /// </summary>
        public A2LBlock Block;
    }
}
