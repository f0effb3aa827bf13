// Stand-in for the host library namespace Vector.CommonUtilities.MessaDa; the parts import the namespace.
namespace Vector.CommonUtilities.MessaDa
{
    internal static class MessaDaNamespace
    {
    }
}
