// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element EndToEndTransformationISignalPropsConditional (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IEndToEndTransformationISignalPropsConditional : IARObject
    {
        ISpecializedMetaCollectionInstance<AsrInt> DataIdList { get; }
        AsrInt DataLength { get; }
        bool DataLengthSpecified { get; }
        AsrInt MaxDataLength { get; }
        bool MaxDataLengthSpecified { get; }
        AsrInt MinDataLength { get; }
        bool MinDataLengthSpecified { get; }
        IARRef<ITransformationTechnology> Transformer { get; }
        bool TransformerSpecified { get; }
    }
}
