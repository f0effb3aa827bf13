/*
 * Exposes a settable panel control name string with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyPanelName
    {
        string PanelControlName { get; set; }
        string PanelControlNameHint { get; }

    }
}
