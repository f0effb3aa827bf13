// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element CompuScale (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ICompuScale : IARObject
    {
        ICompuScaleContents CompuScaleContents { get; }
        bool CompuScaleContentsSpecified { get; }
        ILimitValueVariationPoint LowerLimit { get; }
        bool LowerLimitSpecified { get; }
        ILimitValueVariationPoint UpperLimit { get; }
        bool UpperLimitSpecified { get; }
        string ShortLabel { get; }
        bool ShortLabelSpecified { get; }
        string Symbol { get; }
        bool SymbolSpecified { get; }
    }
}
