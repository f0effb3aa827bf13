// Stand-in for a host library namespace (namespace JaldaNex.EnvVar); the parts import the namespace.
namespace JaldaNex.EnvVar
{
    internal static class EnvVarNamespace
    {
    }
}
