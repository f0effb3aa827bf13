// Host stand-in for part 012: the host's plain hook of an IP filter block (JaldaNex.IP.IIPFilterBlockHook): it keeps
// the runtime component it was made for.
using JaldaNex;
using JaldaNex.IP;

namespace HostStart
{
    public class IPFilterBlockHook : IIPFilterBlockHook
    {
        public IPFilterBlockHook(IRuntimeComponent client)
        {
            Client = client;
        }

        public IRuntimeComponent Client { get; }
    }
}
