/*
 * Exposes a settable LeftRightAlignment, UpDownAlign, with a read-only hint string.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyUpdownAlign
    {
        LeftRightAlignment UpDownAlign { get; set; }
        string UpDownAlignHint { get; }
    }
}
