// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ISignalIPdu (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IISignalIPdu : IPdu
    {
        ISpecializedMetaCollectionInstance<IIPduTiming> IPduTimingSpecificationList { get; }
        ISpecializedMetaCollectionInstance<IISignalToIPduMapping> ISignalToPduMappingList { get; }
    }
}
