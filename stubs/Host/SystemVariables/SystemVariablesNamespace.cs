// Stand-in for a host library namespace (namespace SystemVariables); the parts import the namespace.
namespace SystemVariables
{
    internal static class SystemVariablesNamespace
    {
    }
}
