// Stand-in for the host library namespace Vector.Utilities; the parts import the namespace.
namespace Vector.Utilities
{
    internal static class UtilitiesNamespace
    {
    }
}
