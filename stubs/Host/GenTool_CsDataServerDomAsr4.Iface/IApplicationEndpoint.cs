// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ApplicationEndpoint (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IApplicationEndpoint : IIdentifiable
    {
        IARRef<INetworkEndpoint> NetworkEndpoint { get; }
        bool NetworkEndpointSpecified { get; }
        ITransportProtocolConfiguration TpConfiguration { get; }
        bool TpConfigurationSpecified { get; }
        ISpecializedMetaCollectionInstance<IConsumedServiceInstance> ConsumedServiceInstanceList { get; }
        ISpecializedMetaCollectionInstance<IProvidedServiceInstance> ProvidedServiceInstanceList { get; }
    }
}
