// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SenderReceiverToSignalGroupMapping (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISenderReceiverToSignalGroupMapping : IDataMapping
    {
        IVariableDataPrototypeInSystemInstanceRef DataElement { get; }
        bool DataElementSpecified { get; }
        IARRef<ISystemSignalGroup> SignalGroup { get; }
        bool SignalGroupSpecified { get; }
        ISenderRecCompositeTypeMapping TypeMapping { get; }
        bool TypeMappingSpecified { get; }
    }
}
