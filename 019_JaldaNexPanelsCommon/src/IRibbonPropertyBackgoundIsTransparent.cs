/*
 * Exposes a settable background transparency flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyBackgoundIsTransparent
    {
        bool BackgroundIsTransparent { get; set; }
        string BackgroundIsTransparentHint { get; }
    }
}
