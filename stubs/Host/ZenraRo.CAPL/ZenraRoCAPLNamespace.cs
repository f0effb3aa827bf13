// Stand-in for a host library namespace (namespace ZenraRo.CAPL); the parts import the namespace.
namespace ZenraRo.CAPL
{
    internal static class ZenraRoCAPLNamespace
    {
    }
}
