// Stand-in for the host library namespace JaldaNex.InternalExchangeDataServer; the parts import the namespace.
namespace JaldaNex.InternalExchangeDataServer
{
    internal static class InternalExchangeDataServerNamespace
    {
    }
}
