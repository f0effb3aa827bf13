// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a referrable with a long name.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IMultilanguageReferrable : IReferrable
    {
    }
}
