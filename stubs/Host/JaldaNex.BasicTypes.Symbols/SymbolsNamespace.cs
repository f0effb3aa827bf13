// Stand-in for the host library namespace JaldaNex.BasicTypes.Symbols; the parts import the namespace.
namespace JaldaNex.BasicTypes.Symbols
{
    internal static class SymbolsNamespace
    {
    }
}
