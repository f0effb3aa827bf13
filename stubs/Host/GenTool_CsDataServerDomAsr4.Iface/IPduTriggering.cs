// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element PduTriggering (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IPduTriggering : IIdentifiable
    {
        IARRef<IReferrable> IPdu { get; }
        bool IPduSpecified { get; }
        ISpecializedMetaCollectionInstance<IARRef<IReferrable>> IPduPortList { get; }
        ISpecializedMetaCollectionInstance<IARRef<IReferrable>> ISignalTriggeringList { get; }
    }
}
