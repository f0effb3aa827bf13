/*
 * Wraps a new ComboBoxEx so it can sit on a ToolStrip or StatusStrip, and exposes the hosted
 * control through ComboBoxExControl.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JaldaNex.AFDX.FilterBlock.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripComboBoxEx : ToolStripControlHost
    {
        public ToolStripComboBoxEx() : base(new ComboBoxEx())
        {
        }

        public ComboBoxEx ComboBoxExControl
        {
            get { return Control as ComboBoxEx; }
        }
    }
}
