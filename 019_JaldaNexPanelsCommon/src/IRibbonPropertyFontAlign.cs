/*
 * Exposes a settable TextAlignment for the control text with a read-only hint.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyFontAlign
    {
        TextAlignment ControlTextAlignment { get; set; }
        string ControlTextAlignmentHint { get; }
    }
}
