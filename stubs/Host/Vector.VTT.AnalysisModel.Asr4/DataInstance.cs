// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): a data element of a port instance.
using GenTool_CsDataServerDomAsr4.Iface;

namespace Vector.VTT.AnalysisModel.Asr4
{
    public class DataInstance : PortElementInstance
    {
        public ISystemSignalGroup MappedSignalGroup { get; internal set; }
    }
}
