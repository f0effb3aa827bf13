// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ISignalTriggering (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IISignalTriggering : IIdentifiable
    {
        IARRef<IISignal> ISignal { get; }
        bool ISignalSpecified { get; }
        IARRef<IISignalGroup> ISignalGroup { get; }
        bool ISignalGroupSpecified { get; }
        ISpecializedMetaCollectionInstance<IARRef<IISignalPort>> ISignalPortList { get; }
    }
}
