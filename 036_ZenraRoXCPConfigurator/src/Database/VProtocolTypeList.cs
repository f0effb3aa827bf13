using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// The protocols an A2L file offers, in the order the file names them.
    /// </summary>
    internal class VProtocolTypeList : List<VProtocolType>
    {
        /// <summary>
        /// The first protocol of the given kind, or null.
        /// </summary>
        public VProtocolType GetProtocolType(XcpType xcpType)
        {
            return Find(item => item.XcpType == xcpType);
        }

        /// <summary>
        /// The first XCP on Ethernet protocol over the given IP transport, or null.
        /// </summary>
        public VProtocolTypeEthernet GetProtocolType(IPType ipType)
        {
            return Find(item => item is VProtocolTypeEthernet && ((VProtocolTypeEthernet)item).IpType == ipType) as VProtocolTypeEthernet;
        }
    }
}
