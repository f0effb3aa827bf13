// Stand-in for a host library namespace (namespace Vector.Sax); the parts import the namespace.
namespace Vector.Sax
{
    internal static class VectorSaxNamespace
    {
    }
}
