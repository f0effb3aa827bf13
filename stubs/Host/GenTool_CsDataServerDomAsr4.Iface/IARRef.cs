// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a reference as the file writes it (path and DEST).
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IARRef
    {
        string Value { get; }
        ReferrableType DestType { get; }
        IMetaObjectInstance Owner { get; }
    }
}
