// Stand-in for the host's namespace JaldaNex.UI.CommandHandling; the parts import it (namespace JaldaNex.UI.CommandHandling).
namespace JaldaNex.UI.CommandHandling
{
    internal static class JaldaNexUICommandHandlingNamespace
    {
    }
}
