// Stand-in for the host library namespace JaldaNex.Extensions; the parts import the namespace.
namespace JaldaNex.Extensions
{
    internal static class ExtensionsNamespace
    {
    }
}
