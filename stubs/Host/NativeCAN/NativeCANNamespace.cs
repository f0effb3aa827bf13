// Stand-in for a host library namespace (namespace NativeCAN); the parts import the namespace.
namespace NativeCAN
{
    internal static class NativeCANNamespace
    {
    }
}
