// Stand-in for the host library namespace JaldaNex.Common; the parts import the namespace.
namespace JaldaNex.Common
{
    internal static class CommonNamespace
    {
    }
}
