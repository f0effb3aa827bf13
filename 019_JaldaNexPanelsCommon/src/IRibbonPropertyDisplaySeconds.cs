/*
 * Exposes a settable seconds display flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDisplaySeconds
    {
        bool DisplaySeconds { get; set; }
        string DisplaySecondsHint { get; }
    }

}
