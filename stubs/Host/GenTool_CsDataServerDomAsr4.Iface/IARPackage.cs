// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): an AR-PACKAGE with its elements and sub-packages.
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IARPackage : IIdentifiable
    {
        ISpecializedMetaCollectionInstance<IARPackage> ArPackageList { get; }
        ISpecializedMetaCollectionInstance<IPackageableElement> ElementList { get; }
    }
}
