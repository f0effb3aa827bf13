// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): an element of an AR-PACKAGE.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IPackageableElement : IIdentifiable
    {
    }
}
