// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a typed reference and the objects it resolves to.
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IARRef<out T> : IARRef
    {
        IMetaCollectionInstance<T> ObjectList { get; }
    }
}
