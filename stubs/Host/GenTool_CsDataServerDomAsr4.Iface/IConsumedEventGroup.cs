// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ConsumedEventGroup (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IConsumedEventGroup : IIdentifiable
    {
        AsrInt EventGroupIdentifier { get; }
        bool EventGroupIdentifierSpecified { get; }
        ISpecializedMetaCollectionInstance<IARRef<ISoAdRoutingGroup>> RoutingGroupList { get; }
        IARRef<IApplicationEndpoint> ApplicationEndpoint { get; }
        bool ApplicationEndpointSpecified { get; }
        ISdClientConfig SdClientConfig { get; }
        bool SdClientConfigSpecified { get; }
    }
}
