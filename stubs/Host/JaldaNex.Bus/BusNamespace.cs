// Stand-in for the host library namespace JaldaNex.Bus; the parts import the namespace.
namespace JaldaNex.Bus
{
    internal static class BusNamespace
    {
    }
}
