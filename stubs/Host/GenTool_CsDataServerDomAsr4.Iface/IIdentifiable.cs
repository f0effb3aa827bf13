// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): an identifiable AUTOSAR element.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IIdentifiable : IMultilanguageReferrable
    {
    }
}
