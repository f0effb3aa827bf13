/*
 * Declares three settable boolean range flags for min, mid and max, each with its own read-only
 * hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgDisplayRanges
    {
        bool IsMinRange { get; set; }
        string IsMinRangeHint { get; }
        bool IsMidRange { get; set; }
        string IsMidRangeHint { get; }
        bool IsMaxRange { get; set; }
        string IsMaxRangeHint { get; }
    }
}
