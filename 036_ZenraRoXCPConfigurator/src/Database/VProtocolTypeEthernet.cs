using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// XCP on Ethernet, over TCP or UDP, with the name of its transport layer block.
    /// </summary>
    internal class VProtocolTypeEthernet : VProtocolType
    {
        private IPType mIpType;

        public VProtocolTypeEthernet(IPType ipType, string instanceName)
            : base(ProtocolType.XCP, BusType.IP)
        {
            mIpType = ipType;
            InstanceName = instanceName;
        }

        public IPType IpType
        {
            get { return mIpType; }
        }
    }
}
