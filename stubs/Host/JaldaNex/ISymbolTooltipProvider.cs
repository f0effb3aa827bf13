// Stand-in for the host's tool tips of symbols (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// Gives the tool tip text of a symbol.
    /// </summary>
    public interface ISymbolTooltipProvider
    {
        string GetTooltip(IConfiguredValueObject configuredValueObject);

        string GetTooltip(SymbolSelectionItem symbolSelectionItem);
    }
}
