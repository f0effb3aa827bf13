/*
 * Declares settable double lower and upper range limits and their colors, giving each of the four
 * values its own read-only hint string.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyLowerUpperLimit
    {
        double LowerRangeLimit { get; set; }
        string LowerRangeLimitHint { get; }
        Color LowerColor { get; set; }
        string LowerColorHint { get; }
        double UpperRangeLimit { get; set; }
        string UpperRangeLimitHint { get; }
        Color UpperColor { get; set; }
        string UpperColorHint { get; }
    }
}
