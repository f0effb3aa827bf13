// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ClientServerToSignalMapping (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IClientServerToSignalMapping : IDataMapping
    {
        IARRef<ISystemSignal> CallSignal { get; }
        bool CallSignalSpecified { get; }
        IARRef<ISystemSignal> ReturnSignal { get; }
        bool ReturnSignalSpecified { get; }
        IClientServerOperationInSystemInstanceRef ClientServerOperation { get; }
        bool ClientServerOperationSpecified { get; }
    }
}
