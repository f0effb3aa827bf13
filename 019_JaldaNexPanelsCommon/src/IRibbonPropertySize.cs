/*
 * Exposes a settable integer width and height, each with its own read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySize
    {
        int WidthInRibbon { get; set; }
        int HeightInRibbon { get; set; }
        string WidthHint { get; }
        string HeightHint { get; }
    }
}
