/*
 * Adds a settable text back color, its hint and a read-only enabled flag to IRibbonPropertyColor.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTextBackColor : IRibbonPropertyColor
    {
        Color TextBackColor { get; set; }
        string TextBackColorHint { get; }
        bool TextBackColorEnabled { get; }
    }
}
