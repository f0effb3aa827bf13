// Stand-in for the host symbol selection's data library (namespace Vector.SymbolSelection.Data); the parts import the namespace.
namespace Vector.SymbolSelection.Data
{
    internal static class SymbolSelectionDataNamespace
    {
    }
}
