// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SOMEIPTransformationISignalPropsConditional (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISOMEIPTransformationISignalPropsConditional : IARObject
    {
        AsrInt SizeOfArrayLengthFields { get; }
        bool SizeOfArrayLengthFieldsSpecified { get; }
        AsrInt SizeOfStructLengthFields { get; }
        bool SizeOfStructLengthFieldsSpecified { get; }
        AsrInt SizeOfUnionLengthFields { get; }
        bool SizeOfUnionLengthFieldsSpecified { get; }
    }
}
