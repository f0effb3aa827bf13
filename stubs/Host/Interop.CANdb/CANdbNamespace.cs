// Stand-in for the database library's COM interop namespace (namespace Interop.CANdb); the parts import the namespace.
namespace Interop.CANdb
{
    internal static class CANdbNamespace
    {
    }
}
