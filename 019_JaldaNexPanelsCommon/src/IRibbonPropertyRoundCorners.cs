/*
 * Exposes a settable round-corners flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyRoundCorners
    {
        bool RoundCorners { get; set; }
        string RoundCornersHint { get; }
    }
}
