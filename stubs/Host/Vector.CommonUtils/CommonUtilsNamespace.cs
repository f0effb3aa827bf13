// Stand-in for the host library namespace Vector.CommonUtils; the parts import the namespace.
namespace Vector.CommonUtils
{
    internal static class CommonUtilsNamespace
    {
    }
}
