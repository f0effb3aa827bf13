// Stand-in for the host library namespace JaldaNex.ValueTables; the parts import the namespace.
namespace JaldaNex.ValueTables
{
    internal static class ValueTablesNamespace
    {
    }
}
