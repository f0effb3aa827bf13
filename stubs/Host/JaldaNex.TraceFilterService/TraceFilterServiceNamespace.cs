// Stand-in for the host's trace filter service library (namespace JaldaNex.TraceFilterService); the parts import the namespace.
namespace JaldaNex.TraceFilterService
{
    internal static class TraceFilterServiceNamespace
    {
    }
}
