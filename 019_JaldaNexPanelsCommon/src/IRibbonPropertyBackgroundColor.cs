/*
 * Adds a settable back color, its hint and a read-only enabled flag on top of
 * IRibbonPropertyColor.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyBackgroundColor : IRibbonPropertyColor
    {
        Color ControlBackColor { get; set; }
        string ControlBackColorHint { get; }
        bool ControlBackColorEnabled { get; }
    }
}
