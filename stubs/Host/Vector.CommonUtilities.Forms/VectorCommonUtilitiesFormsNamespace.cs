// Stand-in for a host library namespace (namespace Vector.CommonUtilities.Forms); the parts import the namespace.
namespace Vector.CommonUtilities.Forms
{
    internal static class VectorCommonUtilitiesFormsNamespace
    {
    }
}
