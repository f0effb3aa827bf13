// Stand-in for a host library namespace (namespace Vector.Panel.Control); the parts import the namespace.
namespace Vector.Panel.Control
{
    internal static class VectorPanelControlNamespace
    {
    }
}
