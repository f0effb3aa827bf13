// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ISignal (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IISignal : IPackageableElement
    {
        DataTypePolicyEnum DataTypePolicy { get; }
        bool DataTypePolicySpecified { get; }
        IValueSpecification InitValue { get; }
        bool InitValueSpecified { get; }
        AsrInt Length { get; }
        bool LengthSpecified { get; }
        ISwDataDefProps NetworkRepresentationProps { get; }
        bool NetworkRepresentationPropsSpecified { get; }
        IARRef<ISystemSignal> SystemSignal { get; }
        bool SystemSignalSpecified { get; }
        ISpecializedMetaCollectionInstance<ITransformationISignalProps> TransformationISignalPropsList { get; }
    }
}
