// Stand-in for the host library namespace JaldaNex.GlobalIf; the parts import the namespace.
namespace JaldaNex.GlobalIf
{
    internal static class GlobalIfNamespace
    {
    }
}
