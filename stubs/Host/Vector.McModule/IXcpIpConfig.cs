// Stand-in for the maker's A2L (ASAP2) reader library: the XCP on TCP/UDP transport layer of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IXcpIpConfig
    {
        string Host { get; }
        uint Port { get; }
    }
}
