// Stand-in for the host's namespace JaldaNex.Networks.NetworkDataExchange; the parts import it (namespace JaldaNex.Networks.NetworkDataExchange).
namespace JaldaNex.Networks.NetworkDataExchange
{
    internal static class JaldaNexNetworksNetworkDataExchangeNamespace
    {
    }
}
