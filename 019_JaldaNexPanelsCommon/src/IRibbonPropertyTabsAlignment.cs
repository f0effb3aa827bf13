/*
 * Exposes a settable TabsAlignment value, Alignment, with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTabsAlignment
    {
        TabsAlignment Alignment { get; set; }
        string AlignmentHint { get; }
    }
}
