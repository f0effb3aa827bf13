// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): one file a domain loaded.
using GenTool_CsDataServerAsrBase;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IArxmlFile
    {
        string FilePath { get; }
        AsrVersion AsrVersion { get; }
    }
}
