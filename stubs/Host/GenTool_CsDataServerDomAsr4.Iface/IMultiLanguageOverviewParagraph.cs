// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element MultiLanguageOverviewParagraph (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IMultiLanguageOverviewParagraph : IARObject
    {
        ISpecializedMetaCollectionInstance<ILOverviewParagraph> L2List { get; }
        ISpecializedMetaCollectionInstance<ILLongName> L4List { get; }
    }
}
