/*
 * Adds a settable control font, its hint and read-only monospace-only and enabled flags to the
 * background and foreground color interfaces.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyControlFont : IRibbonPropertyBackgroundColor, IRibbonPropertyForegroundColor, IRibbonPropertyColor
    {
        Font ControlFont { get; set; }
        string ControlFontHint { get; }
        bool OnlyMonospaceFonts { get; }
        bool ControlFontEnabled { get; }
    }
}
