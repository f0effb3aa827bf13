// Stand-in for the host library namespace SymbolSelection; the parts import the namespace.
namespace SymbolSelection
{
    internal static class SymbolSelectionRootNamespace
    {
    }
}
