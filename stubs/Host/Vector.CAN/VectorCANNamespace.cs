// Stand-in for the host library namespace Vector.CAN; the parts import the namespace.
namespace Vector.CAN
{
    internal static class VectorCANNamespace
    {
    }
}
