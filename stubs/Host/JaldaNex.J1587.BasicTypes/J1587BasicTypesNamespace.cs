// Stand-in for a host library namespace (namespace JaldaNex.J1587.BasicTypes); the parts import the namespace.
namespace JaldaNex.J1587.BasicTypes
{
    internal static class J1587BasicTypesNamespace
    {
    }
}
