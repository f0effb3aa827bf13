// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element RelativeTolerance (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IRelativeTolerance : ITimeRangeTypeTolerance
    {
        AsrInt Relative { get; }
        bool RelativeSpecified { get; }
    }
}
