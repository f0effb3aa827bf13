/*
 * Exposes a settable LEDStyles value with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyLEDStyle
    {
        LEDStyles LEDStyle { get; set; }
        string LEDStyleHint { get; }
    }
}
