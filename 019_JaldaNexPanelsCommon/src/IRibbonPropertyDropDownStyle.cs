/*
 * Exposes a settable InternalComboBoxStyle drop-down style with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDropDownStyle
    {
        InternalComboBoxStyle DropDownStyle { get; set; }
        string DropDownStyleHint { get; }
    }

}
