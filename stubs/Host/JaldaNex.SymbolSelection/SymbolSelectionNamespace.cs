// Stand-in for the host library namespace JaldaNex.SymbolSelection; the parts import the namespace.
namespace JaldaNex.SymbolSelection
{
    internal static class SymbolSelectionNamespace
    {
    }
}
