// Stand-in for a host library namespace (namespace Vector.Buffer); the parts import the namespace.
namespace Vector.Buffer
{
    internal static class BufferNamespace
    {
    }
}
