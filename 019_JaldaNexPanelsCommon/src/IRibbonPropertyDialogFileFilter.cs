/*
 * Exposes a settable dialog file filter string, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDialogFileFilter
    {
        string DialogFileFilter { get; set; }
        bool DialogFileFilterIsEnabled { get; }
        string DialogFileFilterHint { get; }
    }
}
