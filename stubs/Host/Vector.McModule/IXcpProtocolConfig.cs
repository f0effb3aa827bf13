// Stand-in for the maker's A2L (ASAP2) reader library: the XCP protocol layer settings of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IXcpProtocolConfig
    {
        ulong T1 { get; }
        string SeedAndKeyPathCal { get; set; }
        string SeedAndKeyPathDaq { get; set; }
    }
}
