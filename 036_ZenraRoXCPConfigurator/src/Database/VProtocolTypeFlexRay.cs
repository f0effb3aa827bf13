using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// XCP on FlexRay with the name of its transport layer block.
    /// </summary>
    internal class VProtocolTypeFlexRay : VProtocolType
    {
        public VProtocolTypeFlexRay(string instanceName)
            : base(ProtocolType.XCP, BusType.FlexRay)
        {
            InstanceName = instanceName;
        }
    }
}
