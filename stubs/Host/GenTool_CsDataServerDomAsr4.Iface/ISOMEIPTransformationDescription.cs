// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SOMEIPTransformationDescription (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISOMEIPTransformationDescription : ITransformationDescription
    {
        AsrInt Alignment { get; }
        bool AlignmentSpecified { get; }
        ByteOrderEnum ByteOrder { get; }
        bool ByteOrderSpecified { get; }
    }
}
