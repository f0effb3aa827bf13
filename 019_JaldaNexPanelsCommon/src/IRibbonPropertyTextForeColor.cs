/*
 * Adds a settable text fore color, its hint and a read-only enabled flag to IRibbonPropertyColor.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTextForeColor : IRibbonPropertyColor
    {
        Color TextForeColor { get; set; }
        string TextForeColorHint { get; }
        bool TextForeColorEnabled { get; }
    }
}
