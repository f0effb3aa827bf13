// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SocketAddress (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISocketAddress : IIdentifiable
    {
        IApplicationEndpoint ApplicationEndpoint { get; }
        bool ApplicationEndpointSpecified { get; }
        IARRef<ICommunicationConnector> Connector { get; }
        bool ConnectorSpecified { get; }
        ISpecializedMetaCollectionInstance<IARRef<IEthernetCommunicationConnector>> MulticastConnectorList { get; }
    }
}
