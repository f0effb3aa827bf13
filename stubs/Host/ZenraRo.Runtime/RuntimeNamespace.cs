// Stand-in for the host's runtime library (namespace ZenraRo.Runtime); the parts import the namespace.
namespace ZenraRo.Runtime
{
    internal static class RuntimeNamespace
    {
    }
}
