// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element ImplementationDataTypeElement (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IImplementationDataTypeElement : IIdentifiable
    {
        IPositiveIntegerValueVariationPoint ArraySize { get; }
        bool ArraySizeSpecified { get; }
        ArraySizeSemanticsEnum ArraySizeSemantics { get; }
        bool ArraySizeSemanticsSpecified { get; }
        ISpecializedMetaCollectionInstance<IImplementationDataTypeElement> SubElementList { get; }
        ISwDataDefProps SwDataDefProps { get; }
        bool SwDataDefPropsSpecified { get; }
    }
}
