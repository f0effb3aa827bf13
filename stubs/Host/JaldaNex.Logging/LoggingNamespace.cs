// Stand-in for a host library namespace (namespace JaldaNex.Logging); the parts import the namespace.
namespace JaldaNex.Logging
{
    internal static class LoggingNamespace
    {
    }
}
