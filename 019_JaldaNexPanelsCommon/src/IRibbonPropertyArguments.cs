/*
 * Exposes a settable arguments string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyArguments
    {
        string Arguments { get; set; }
        string ArgumentsHint { get; }
    }
}
