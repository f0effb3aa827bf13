/*
 * Exposes a settable boolean fade-color flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyFadeColor
    {
        bool FadeColor { get; set; }
        string FadeColorHint { get; }
    }
}
