/*
 * Exposes a settable legend text string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgText
    {
        string LegendText { get; set; }
        string LegendTextHint { get; }
    }

}
