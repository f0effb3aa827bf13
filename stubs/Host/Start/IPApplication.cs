// Host stand-in for part 012: the host's IP application object (JaldaNex.IP.IIPApplication, implemented by the host):
// converts address text to and from addresses, hands out a token manager per channel and a plain filter block hook;
// as the host's application object it also shows help (here: the topic ID on the console).
using System;
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.IP.Protocols;

namespace HostStart
{
    public class IPApplication : HostApplicationBase, IIPApplication
    {
        private readonly Dictionary<uint, TokenManager> mTokenManagers = new Dictionary<uint, TokenManager>();

        public IIPFilterBlockHook CreateIPFilterBlockHook(IRuntimeComponent client)
        {
            return new IPFilterBlockHook(client);
        }

        public string InetAddrToString(Address address)
        {
            return address == null ? string.Empty : address.ToString();
        }

        public Address InetStringToAddr(string address, AddressType type)
        {
            Address result = Address.Parse(address, false, 0u);
            if (type != AddressType.Any && type != AddressType.Empty && result.Type != type)
            {
                throw new FormatException(type + " address expected");
            }
            return result;
        }

        public ITokenManager GetTokenManager(ApplicationChannel appChannel)
        {
            TokenManager manager;
            if (!mTokenManagers.TryGetValue(appChannel.ChannelNumber, out manager))
            {
                manager = new TokenManager(
                    new TokenDefinition("eth.source", "Ethernet source", TokenFormat.MacId),
                    new TokenDefinition("eth.destination", "Ethernet destination", TokenFormat.MacId),
                    new TokenDefinition("ipv4.source", "IPv4 source", TokenFormat.AddressIPv4),
                    new TokenDefinition("ipv4.destination", "IPv4 destination", TokenFormat.AddressIPv4),
                    new TokenDefinition("ipv6.source", "IPv6 source", TokenFormat.AddressIPv6),
                    new TokenDefinition("ipv6.destination", "IPv6 destination", TokenFormat.AddressIPv6),
                    new TokenDefinition("udp.source", "UDP source port", TokenFormat.Integer),
                    new TokenDefinition("udp.destination", "UDP destination port", TokenFormat.Integer),
                    new TokenDefinition("tcp.source", "TCP source port", TokenFormat.Integer),
                    new TokenDefinition("tcp.destination", "TCP destination port", TokenFormat.Integer));
                mTokenManagers[appChannel.ChannelNumber] = manager;
            }
            return manager;
        }
    }
}
