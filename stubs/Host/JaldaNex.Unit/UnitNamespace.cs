// Stand-in for the host library namespace JaldaNex.Unit; the parts import the namespace.
namespace JaldaNex.Unit
{
    internal static class UnitNamespace
    {
    }
}
