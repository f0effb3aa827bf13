/*
 * Exposes a settable float LED band height with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyLEDBandHeight
    {
        float LedBandHeight { get; set; }
        string LedBandHeightHint { get; }
    }
}
