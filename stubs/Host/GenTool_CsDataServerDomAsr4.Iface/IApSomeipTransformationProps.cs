// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ApSomeipTransformationProps (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IApSomeipTransformationProps : ITransformationProps
    {
        AsrInt Alignment { get; }
        bool AlignmentSpecified { get; }
        AsrInt SizeOfArrayLengthField { get; }
        bool SizeOfArrayLengthFieldSpecified { get; }
        AsrInt SizeOfStructLengthField { get; }
        bool SizeOfStructLengthFieldSpecified { get; }
        AsrInt SizeOfUnionLengthField { get; }
        bool SizeOfUnionLengthFieldSpecified { get; }
        ByteOrderEnum ByteOrder { get; }
        bool ByteOrderSpecified { get; }
    }
}
