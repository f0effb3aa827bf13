// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SocketConnectionIpduIdentifier (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISocketConnectionIpduIdentifier : IARObject
    {
        AsrInt HeaderId { get; }
        bool HeaderIdSpecified { get; }
        IARRef<IPduTriggering> PduTriggering { get; }
        bool PduTriggeringSpecified { get; }
        ISpecializedMetaCollectionInstance<IARRef<ISoAdRoutingGroup>> RoutingGroupList { get; }
    }
}
