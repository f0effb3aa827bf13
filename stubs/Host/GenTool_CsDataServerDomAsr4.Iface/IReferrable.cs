// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): an AUTOSAR object with a short name and a path.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IReferrable : IARObject
    {
        string ShortName { get; }
        string AsrPath { get; }
        IReferrable Parent { get; }
    }
}
