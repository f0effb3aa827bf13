/*
 * Lists keys for localized descriptions in the property editor, covering common control
 * properties, symbol binding and panel settings. Members take values from zero in declaration
 * order.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// localized descriptions for property user editor.
    /// </summary>
    enum LocalizedDescription
    {
        ControlName,
        ControlBackColor,
        ControlForeColor,
        ControlFont,
        ControlBorderStyle,
        ControlTabIndex,
        Location,
        Size,
        SymbolFilter,
        Symbol,
        DisplayOnly,
        PanelName,
        PanelImage,
        PanelIsProportional,
        IsVisibleByLoad
    }
}
