/*
 * Exposes a settable double current position with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgArrowPosition
    {
        double CurrentPosition { get; set; }
        string CurrentPositionHint { get; }
    }

}
