// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element Referrable (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IReferrable : IARObject
    {
        ReferrableType IdType { get; }
        string ShortName { get; }
        string AsrPath { get; }
        IReferrable Parent { get; }
        ISpecializedMetaCollectionInstance<IARRef<IReferrable>> ReferencedFromList { get; }
    }
}
