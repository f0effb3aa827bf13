// Stand-in for a host library namespace (namespace ZenraRo.Threading); the parts import the namespace.
namespace ZenraRo.Threading
{
    internal static class ZenraRoThreadingNamespace
    {
    }
}
