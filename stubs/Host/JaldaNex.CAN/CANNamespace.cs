// Stand-in for the host library namespace JaldaNex.CAN; the parts import the namespace.
namespace JaldaNex.CAN
{
    internal static class CANNamespace
    {
    }
}
