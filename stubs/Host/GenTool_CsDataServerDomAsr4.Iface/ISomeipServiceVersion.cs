// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipServiceVersion (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipServiceVersion : IARObject
    {
        string MajorVersion { get; }
        bool MajorVersionSpecified { get; }
        string MinorVersion { get; }
        bool MinorVersionSpecified { get; }
    }
}
