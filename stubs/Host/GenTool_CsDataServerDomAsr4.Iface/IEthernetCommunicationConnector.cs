// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element EthernetCommunicationConnector (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IEthernetCommunicationConnector : ICommunicationConnector
    {
        ISpecializedMetaCollectionInstance<INetworkEndpoint_Ref> NetworkEndpointList { get; }
        INetworkEndpoint_Ref UnicastNetworkEndpoint { get; }
        bool UnicastNetworkEndpointSpecified { get; }
    }
}
