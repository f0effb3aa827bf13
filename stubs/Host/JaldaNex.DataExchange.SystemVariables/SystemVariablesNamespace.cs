// Stand-in for the host library namespace JaldaNex.DataExchange.SystemVariables; the parts import the namespace.
namespace JaldaNex.DataExchange.SystemVariables
{
    internal static class SystemVariablesNamespace
    {
    }
}
