// Stand-in for the host library namespace JaldaNex.DataExchangeServer; the parts import the namespace.
namespace JaldaNex.DataExchangeServer
{
    internal static class DataExchangeServerNamespace
    {
    }
}
