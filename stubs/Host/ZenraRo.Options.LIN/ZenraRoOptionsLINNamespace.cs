// Stand-in for a host library namespace (namespace ZenraRo.Options.LIN); the parts import the namespace.
namespace ZenraRo.Options.LIN
{
    internal static class ZenraRoOptionsLINNamespace
    {
    }
}
