// Stand-in for the host's native type library (namespace VCTypeLib); the parts import the namespace.
namespace VCTypeLib
{
    internal static class VCTypeLibNamespace
    {
    }
}
