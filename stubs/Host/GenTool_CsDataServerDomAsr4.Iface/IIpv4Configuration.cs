// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element Ipv4Configuration (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IIpv4Configuration : INetworkEndpointAddress
    {
        string Ipv4Address { get; }
        bool Ipv4AddressSpecified { get; }
        string NetworkMask { get; }
        bool NetworkMaskSpecified { get; }
    }
}
