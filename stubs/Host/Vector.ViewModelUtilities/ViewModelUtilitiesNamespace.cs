// Stand-in for the host library namespace Vector.ViewModelUtilities; the parts import the namespace.
namespace Vector.ViewModelUtilities
{
    internal static class ViewModelUtilitiesNamespace
    {
    }
}
