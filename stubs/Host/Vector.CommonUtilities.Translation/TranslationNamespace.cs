// Stand-in for a host library namespace (namespace Vector.CommonUtilities.Translation); the parts import the namespace.
namespace Vector.CommonUtilities.Translation
{
    internal static class TranslationNamespace
    {
    }
}
