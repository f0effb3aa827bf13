// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): an operation of a port instance.
namespace Vector.VTT.AnalysisModel.Asr4
{
    public class OperationInstance : PortElementInstance
    {
    }
}
