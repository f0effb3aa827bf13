// Stand-in for the host library namespace JaldaNex.Messages.Diag; the parts import the namespace.
namespace JaldaNex.Messages.Diag
{
    internal static class DiagMessagesNamespace
    {
    }
}
