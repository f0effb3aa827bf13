/*
 * Exposes a settable double lower range limit with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgLowerRangeLimit
    {
        double LowerRangeLimit { get; set; }
        string LowerRangeLimitHint { get; }
    }

}
