using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// XCP on LIN with the name of its transport layer block.
    /// </summary>
    internal class VProtocolTypeLIN : VProtocolType
    {
        public VProtocolTypeLIN(string instanceName)
            : base(ProtocolType.XCP, BusType.LIN)
        {
            InstanceName = instanceName;
        }
    }
}
