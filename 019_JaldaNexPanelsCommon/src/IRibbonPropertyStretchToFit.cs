/*
 * Exposes a settable stretch-to-fit flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyStretchToFit
    {
        bool StretchToFit { get; set; }
        string StretchToFitHint { get; }
    }
}
