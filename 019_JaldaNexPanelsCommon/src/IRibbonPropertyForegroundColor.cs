/*
 * Adds a settable fore color, its hint and a read-only enabled flag on top of
 * IRibbonPropertyColor.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyForegroundColor : IRibbonPropertyColor
    {
        Color ControlForeColor { get; set; }
        string ControlForeColorHint { get; }
        bool ControlForeColorEnabled { get; }
    }
}
