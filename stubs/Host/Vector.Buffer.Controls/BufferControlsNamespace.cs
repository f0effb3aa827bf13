// Stand-in for a host library namespace (namespace Vector.Buffer.Controls); the parts import the namespace.
namespace Vector.Buffer.Controls
{
    internal static class BufferControlsNamespace
    {
    }
}
