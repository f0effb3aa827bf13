// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element Sdg (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISdg : IARObject
    {
        string Gid { get; }
        bool GidSpecified { get; }
        ISdgContents SdgContentsType { get; }
        bool SdgContentsTypeSpecified { get; }
    }
}
