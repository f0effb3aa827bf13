// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a domain holds the model of the ARXML files it loaded.
using System.Collections.Generic;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IDomain : System.IDisposable
    {
        IAUTOSAR Model { get; }
        IEnumerable<IArxmlFile> Files { get; }
        bool TryToCancelCurrentOperation { get; set; }
        void Load(string[] files, bool resolveReferences);
    }
}
