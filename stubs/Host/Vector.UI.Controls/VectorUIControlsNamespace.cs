// Stand-in for a host library namespace (namespace Vector.UI.Controls); the parts import the namespace.
namespace Vector.UI.Controls
{
    internal static class VectorUIControlsNamespace
    {
    }
}
