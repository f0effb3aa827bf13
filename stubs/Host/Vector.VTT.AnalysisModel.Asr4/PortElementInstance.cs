// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): a data element or operation of a port
// instance and the system signal the system maps it to.
using GenTool_CsDataServerDomAsr4.Iface;

namespace Vector.VTT.AnalysisModel.Asr4
{
    public abstract class PortElementInstance
    {
        public string Name { get; internal set; }
        public string AsrPathOfPrototypeElement { get; internal set; }
        public ISystemSignal MappedSignal { get; internal set; }
    }
}
