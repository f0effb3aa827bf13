// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element CommunicationConnector (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ICommunicationConnector : IIdentifiable
    {
        IARRef<ICommunicationController> CommController { get; }
        bool CommControllerSpecified { get; }
    }
}
