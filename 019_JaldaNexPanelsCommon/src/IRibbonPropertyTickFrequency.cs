/*
 * Exposes a settable double tick frequency with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTickFrequency
    {
        double TickFrequency { get; set; }
        string TickFrequencyHint { get; }
    }

}
