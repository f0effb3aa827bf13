// Stand-in for the host library namespace JaldaNex.ApplicationBlocks; the parts import the namespace.
namespace JaldaNex.ApplicationBlocks
{
    internal static class ApplicationBlocksNamespace
    {
    }
}
