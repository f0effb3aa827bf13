// Stand-in for a host library namespace (namespace Vector.ValidationFramework.TreeList); the parts import the namespace.
namespace Vector.ValidationFramework.TreeList
{
    internal static class TreeListNamespace
    {
    }
}
