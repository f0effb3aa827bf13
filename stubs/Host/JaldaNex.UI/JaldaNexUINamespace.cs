// Stand-in for the host's namespace JaldaNex.UI; the parts import it (namespace JaldaNex.UI).
namespace JaldaNex.UI
{
    internal static class JaldaNexUINamespace
    {
    }
}
