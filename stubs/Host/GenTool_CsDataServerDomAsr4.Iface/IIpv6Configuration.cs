// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element Ipv6Configuration (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IIpv6Configuration : INetworkEndpointAddress
    {
        string Ipv6Address { get; }
        bool Ipv6AddressSpecified { get; }
        AsrInt IpAddressPrefixLength { get; }
        bool IpAddressPrefixLengthSpecified { get; }
    }
}
