// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element PhysicalChannel (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IPhysicalChannel : IIdentifiable
    {
        ISpecializedMetaCollectionInstance<ICommunicationConnectorRefConditional> CommConnectorList { get; }
        ISpecializedMetaCollectionInstance<IPduTriggering> PduTriggeringList { get; }
        ISpecializedMetaCollectionInstance<IISignalTriggering> ISignalTriggeringList { get; }
    }
}
