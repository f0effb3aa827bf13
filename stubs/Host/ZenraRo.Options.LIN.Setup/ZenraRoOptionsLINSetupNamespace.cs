// Stand-in for a host library namespace (namespace ZenraRo.Options.LIN.Setup); the parts import the namespace.
namespace ZenraRo.Options.LIN.Setup
{
    internal static class ZenraRoOptionsLINSetupNamespace
    {
    }
}
