// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SocketConnectionBundle (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISocketConnectionBundle : IReferrable
    {
        ISpecializedMetaCollectionInstance<ISocketConnection> BundledConnectionList { get; }
        IARRef<ISocketAddress> ServerPort { get; }
        bool ServerPortSpecified { get; }
        ISpecializedMetaCollectionInstance<ISocketConnectionIpduIdentifier> PduList { get; }
    }
}
