/*
 * Declares settable double start and end sweep angles, each with its own read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySweepAngles
    {
        double SweepAngleFrom { get; set; }
        string SweepAngleFromHint { get; }
        double SweepAngleTo { get; set; }
        string SweepAngleToHint { get; }
    }
}
