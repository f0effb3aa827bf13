/*
 * Exposes a settable tab caption string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTabCaption
    {
        string TabCaption { get; set; }
        string TabCaptionHint { get; }
    }
}
