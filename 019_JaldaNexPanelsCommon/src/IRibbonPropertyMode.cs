/*
 * Exposes a settable ClockMode value with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMode
    {
        ClockMode Mode { get; set; }
        string ModeHint { get; }
    }

}
