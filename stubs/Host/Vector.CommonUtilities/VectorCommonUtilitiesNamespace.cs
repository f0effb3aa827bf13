// Stand-in for a host library namespace (namespace Vector.CommonUtilities); the parts import the namespace.
namespace Vector.CommonUtilities
{
    internal static class VectorCommonUtilitiesNamespace
    {
    }
}
