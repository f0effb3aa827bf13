/*
 * Exposes a settable Windows Forms Appearance value with a read-only hint string.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAppearance
    {
        Appearance Appearance { get; set; }
        string AppearanceHint { get; }
    }
}
