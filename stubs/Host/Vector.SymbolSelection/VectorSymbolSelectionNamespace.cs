// Stand-in for the host library namespace Vector.SymbolSelection; the parts import the namespace.
namespace Vector.SymbolSelection
{
    internal static class VectorSymbolSelectionNamespace
    {
    }
}
