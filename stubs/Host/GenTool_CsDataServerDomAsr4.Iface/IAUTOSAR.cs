// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element AUTOSAR (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IAUTOSAR : IARObject
    {
        IDomain Domain { get; }
        ISpecializedMetaCollectionInstance<IARPackage> ArPackageList { get; }
        IMetaCollectionInstance<IARRef<IReferrable>> UnresolvedReferences { get; }
        IEnumerable<IARObject> AllObjects { get; }
        IMetaCollectionInstance<IReferrable> Find(string asrPath);
    }
}
