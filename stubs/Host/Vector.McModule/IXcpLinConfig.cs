// Stand-in for the maker's A2L (ASAP2) reader library: the XCP on LIN transport layer of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IXcpLinConfig
    {
        byte RequestID { get; }
        byte ResponseID { get; }
        byte Nad { get; }
    }
}
