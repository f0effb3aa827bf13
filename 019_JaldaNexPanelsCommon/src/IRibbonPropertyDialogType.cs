/*
 * Exposes a settable DialogType value, DlgType, with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDialogType
    {
        DialogType DlgType { get; set; }
        string DlgTypeHint { get; }
    }

}
