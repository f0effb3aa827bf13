// Stand-in for the host library namespace Vector.SymbolSelection.DataModel; the parts import the namespace.
namespace Vector.SymbolSelection.DataModel
{
    internal static class SymbolSelectionDataModelNamespace
    {
    }
}
