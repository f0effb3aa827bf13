// Stand-in for the host library namespace JaldaNex.SymbolSelection.DataModel; the parts import the namespace.
namespace JaldaNex.SymbolSelection.DataModel
{
    internal static class JaldaNexSymbolSelectionDataModelNamespace
    {
    }
}
