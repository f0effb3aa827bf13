// Stand-in for a host library namespace (namespace JaldaNex.ConfigFile); the parts import the namespace.
namespace JaldaNex.ConfigFile
{
    internal static class ConfigFileNamespace
    {
    }
}
