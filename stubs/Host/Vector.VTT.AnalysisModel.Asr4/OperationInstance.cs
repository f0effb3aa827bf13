// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): OperationInstance.
using System.Collections.Generic;
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;

namespace Vector.VTT.AnalysisModel.Asr4
{
    public class OperationInstance
    {
    }
}
