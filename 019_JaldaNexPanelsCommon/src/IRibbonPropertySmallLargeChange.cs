/*
 * Declares settable double small and large change amounts, each with its own read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySmallLargeChange
    {
        double SmallChange { get; set; }
        string SmallChangeHint { get; }
        double LargeChange { get; set; }
        string LargeChangeHint { get; }
    }
}
