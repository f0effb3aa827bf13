// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the base of every object of the AUTOSAR model.
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IARObject : IMetaObjectInstance
    {
    }
}
