// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4.Extensions): shortcuts into the ARXML model.
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;

namespace Vector.VTT.AnalysisModel.Asr4.Extensions
{
    public static class SimplifiedModelAccess
    {
    }
}
