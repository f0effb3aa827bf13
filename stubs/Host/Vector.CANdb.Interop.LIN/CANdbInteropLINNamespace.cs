// Stand-in for the database library's LIN interop namespace (namespace Vector.CANdb.Interop.LIN); the parts import the namespace.
namespace Vector.CANdb.Interop.LIN
{
    internal static class CANdbInteropLINNamespace
    {
    }
}
