/*
 * Exposes a settable Windows Forms TickStyle with a read-only hint string.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTickStyle
    {
        TickStyle TickStyle { get; set; }
        string TickStyleHint { get; }
    }
}
