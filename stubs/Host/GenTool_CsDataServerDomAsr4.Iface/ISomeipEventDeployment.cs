// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipEventDeployment (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipEventDeployment : IIdentifiable
    {
        IARRef<IVariableDataPrototype> Event { get; }
        bool EventSpecified { get; }
        AsrInt EventId { get; }
        bool EventIdSpecified { get; }
        TransportLayerProtocolEnum TransportProtocol { get; }
        bool TransportProtocolSpecified { get; }
    }
}
