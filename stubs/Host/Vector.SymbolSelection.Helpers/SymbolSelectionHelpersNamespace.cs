// Stand-in for the host library namespace Vector.SymbolSelection.Helpers; the parts import the namespace.
namespace Vector.SymbolSelection.Helpers
{
    internal static class SymbolSelectionHelpersNamespace
    {
    }
}
