// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4.Extensions): shortcuts into the ARXML model.
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;

namespace Vector.VTT.AnalysisModel.Asr4.Extensions
{
    public static class SimplifiedModelAccess
    {
        /// <summary>The element a reference names, or null where it names none.</summary>
        public static IReferrable Object(this IARRef reference)
        {
            var typed = reference as IARRef<IReferrable>;
            return typed != null ? typed.ObjectList.FirstOrDefault() : null;
        }
    }
}
