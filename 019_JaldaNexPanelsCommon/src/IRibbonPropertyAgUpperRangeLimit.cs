/*
 * Exposes a settable double upper range limit with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgUpperRangeLimit
    {
        double UpperRangeLimit { get; set; }
        string UpperRangeLimitHint { get; }
    }

}
