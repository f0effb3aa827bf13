// Stand-in for the host's interactive generator function blocks library (namespace JaldaNex.IGSFunctionBlocks); the parts import the namespace.
namespace JaldaNex.IGSFunctionBlocks
{
    internal static class JaldaNexIGSFunctionBlocksNamespace
    {
    }
}
