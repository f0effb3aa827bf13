// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipMethodDeployment (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipMethodDeployment : IIdentifiable
    {
        IARRef<IClientServerOperation> Method { get; }
        bool MethodSpecified { get; }
        AsrInt MethodId { get; }
        bool MethodIdSpecified { get; }
        TransportLayerProtocolEnum TransportProtocol { get; }
        bool TransportProtocolSpecified { get; }
    }
}
