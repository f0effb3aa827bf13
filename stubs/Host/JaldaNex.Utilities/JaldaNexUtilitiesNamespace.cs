// Stand-in for the host's utilities library (namespace JaldaNex.Utilities); the parts import the namespace.
namespace JaldaNex.Utilities
{
    internal static class JaldaNexUtilitiesNamespace
    {
    }
}
