using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// A protocol the A2L offers on CAN: CCP, or XCP on CAN with the name of its transport layer block.
    /// </summary>
    internal class VProtocolTypeCAN : VProtocolType
    {
        public VProtocolTypeCAN(ProtocolType protocolType, string instanceName)
            : base(protocolType, BusType.CAN)
        {
            InstanceName = instanceName;
        }
    }
}
