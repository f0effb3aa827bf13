/*
 * Exposes a settable control name string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyControlName
    {
        string ControlName { get; set; }
        string ControlNameHint { get; }
    }
}
