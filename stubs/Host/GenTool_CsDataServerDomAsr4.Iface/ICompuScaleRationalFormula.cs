// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element CompuScaleRationalFormula (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ICompuScaleRationalFormula : ICompuScaleContents
    {
        ICompuRationalCoeffs CompuRationalCoeffs { get; }
        bool CompuRationalCoeffsSpecified { get; }
    }
}
