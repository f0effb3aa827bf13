// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element TimeRangeType (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ITimeRangeType : IARObject
    {
        ITimeRangeTypeTolerance Tolerance { get; }
        bool ToleranceSpecified { get; }
        double Value { get; }
        bool ValueSpecified { get; }
    }
}
