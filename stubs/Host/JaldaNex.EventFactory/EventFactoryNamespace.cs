// Stand-in for a host library namespace (namespace JaldaNex.EventFactory); the parts import the namespace.
namespace JaldaNex.EventFactory
{
    internal static class EventFactoryNamespace
    {
    }
}
