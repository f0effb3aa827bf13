// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element EventHandler (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IEventHandler : IIdentifiable
    {
        AsrInt EventGroupIdentifier { get; }
        bool EventGroupIdentifierSpecified { get; }
        AsrInt MulticastThreshold { get; }
        bool MulticastThresholdSpecified { get; }
        ISpecializedMetaCollectionInstance<IARRef<ISoAdRoutingGroup>> RoutingGroupList { get; }
        ISpecializedMetaCollectionInstance<IARRef<IConsumedEventGroup>> ConsumedEventGroupList { get; }
        ISdServerConfig SdServerConfig { get; }
        bool SdServerConfigSpecified { get; }
    }
}
