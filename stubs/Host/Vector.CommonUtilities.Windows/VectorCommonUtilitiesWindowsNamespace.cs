// Stand-in for a host library namespace (namespace Vector.CommonUtilities.Windows); the parts import the namespace.
namespace Vector.CommonUtilities.Windows
{
    internal static class VectorCommonUtilitiesWindowsNamespace
    {
    }
}
