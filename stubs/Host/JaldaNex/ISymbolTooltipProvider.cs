// Stand-in for the host's symbol tooltips (namespace JaldaNex): the tooltip text of a configured symbol.
namespace JaldaNex
{
    public interface ISymbolTooltipProvider
    {
        string GetTooltip(IConfiguredValueObject configuredValueObject);
    }
}
