// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element EthernetPhysicalChannel (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IEthernetPhysicalChannel : IPhysicalChannel
    {
        ISpecializedMetaCollectionInstance<INetworkEndpoint> NetworkEndpointList { get; }
        ISoAdConfig SoAdConfig { get; }
        bool SoAdConfigSpecified { get; }
        IVlanConfig Vlan { get; }
        bool VlanSpecified { get; }
    }
}
