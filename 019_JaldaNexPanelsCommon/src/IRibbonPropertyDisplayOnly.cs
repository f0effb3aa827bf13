/*
 * Exposes a settable display-only flag, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDisplayOnly
    {
        bool DisplayOnly { get; set; }
        bool DisplayOnlyEnabled { get; }
        string DisplayOnlyHint { get; }
    }
}
