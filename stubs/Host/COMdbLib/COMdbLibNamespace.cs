// Stand-in for the older name of the database library's COM interop namespace (namespace COMdbLib); the parts import the namespace.
namespace COMdbLib
{
    internal static class COMdbLibNamespace
    {
    }
}
