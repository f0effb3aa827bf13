/*
 * Exposes a settable integer pivot distance with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyPivotDistance
    {
        int PivotDistance { get; set; }
        string PivotDistanceHint { get; }
    }
}
