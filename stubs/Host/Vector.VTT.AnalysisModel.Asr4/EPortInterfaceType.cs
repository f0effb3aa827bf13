// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): the kind of a port interface.
namespace Vector.VTT.AnalysisModel.Asr4
{
    public enum EPortInterfaceType
    {
        UNKNOWN = 0,
        SENDER_RECEIVER = 1,
        CLIENT_SERVER = 2,
    }
}
