// Stand-in for the 16-bit-handle variant of the database library's COM interop namespace (namespace COMdbLib16); the parts import the namespace.
namespace COMdbLib16
{
    internal static class COMdbLib16Namespace
    {
    }
}
