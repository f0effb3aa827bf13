// Stand-in for the host's basic types library (namespace JaldaNex.BasicTypes); the parts import the namespace.
namespace JaldaNex.BasicTypes
{
    internal static class BasicTypesNamespace
    {
    }
}
