// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element BaseTypeDirectDefinition (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IBaseTypeDirectDefinition : IBaseTypeDefinition
    {
        string BaseTypeEncoding { get; }
        bool BaseTypeEncodingSpecified { get; }
        AsrInt BaseTypeSize { get; }
        bool BaseTypeSizeSpecified { get; }
        AsrInt MaxBaseTypeSize { get; }
        bool MaxBaseTypeSizeSpecified { get; }
        ByteOrderEnum ByteOrder { get; }
        bool ByteOrderSpecified { get; }
    }
}
