// Stand-in for the host library namespace JaldaNex.DataExchange; the parts import the namespace.
namespace JaldaNex.DataExchange
{
    internal static class DataExchangeNamespace
    {
    }
}
