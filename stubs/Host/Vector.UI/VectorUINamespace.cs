// Stand-in for a host library namespace (namespace Vector.UI); the parts import the namespace.
namespace Vector.UI
{
    internal static class VectorUINamespace
    {
    }
}
