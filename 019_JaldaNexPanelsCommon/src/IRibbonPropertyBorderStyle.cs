/*
 * Exposes a settable Windows Forms BorderStyle with a read-only hint string.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyBorderStyle
    {
        BorderStyle ControlBorderStyle { get; set; }
        string ControlBorderStyleHint { get; }
    }
}
