// Stand-in for a host library namespace (namespace Vector.CommonUtilities.SharedStringUtils); the parts import the namespace.
namespace Vector.CommonUtilities.SharedStringUtils
{
    internal static class SharedStringUtilsNamespace
    {
    }
}
