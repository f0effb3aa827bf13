// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the root of the AUTOSAR model of a domain.
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IAUTOSAR : IARObject
    {
        IDomain Domain { get; }
        IAUTOSAR Root { get; }
        ISpecializedMetaCollectionInstance<IARPackage> ArPackageList { get; }
        IMetaCollectionInstance<IARRef<IReferrable>> UnresolvedReferences { get; }
    }
}
