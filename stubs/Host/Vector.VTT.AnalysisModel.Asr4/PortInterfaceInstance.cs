// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): the interface a port instance types.
namespace Vector.VTT.AnalysisModel.Asr4
{
    public class PortInterfaceInstance
    {
        public string Name { get; internal set; }
        public bool IsService { get; internal set; }
        public EPortInterfaceType InterfaceType { get; internal set; }
    }
}
