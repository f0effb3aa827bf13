// Stand-in for the host library namespace JaldaNex.AFDX.TraceSourceDriver; the parts import the namespace.
namespace JaldaNex.AFDX.TraceSourceDriver
{
    internal static class TraceSourceDriverNamespace
    {
    }
}
