/*
 * Adds a settable text font, its hint and a read-only enabled flag to the text back and fore color
 * interfaces.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDescTextFont : IRibbonPropertyTextBackColor, IRibbonPropertyTextForeColor, IRibbonPropertyColor
    {
        Font TextFont { get; set; }
        string TextFontHint { get; }
        bool TextFontEnabled { get; }
    }
}
