// Stand-in for the host library namespace ZenraRo.Database; the parts import the namespace.
namespace ZenraRo.Database
{
    internal static class ZenraRoDatabaseNamespace
    {
    }
}
