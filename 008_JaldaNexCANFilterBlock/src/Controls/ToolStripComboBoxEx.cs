namespace JaldaNex.CAN.FilterBlock.Controls
{
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Tool strip item hosting a <see cref="ComboBoxEx"/>.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip | ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripComboBoxEx : ToolStripControlHost
    {
        /// <summary>
        /// Creates the item with a new combo box.
        /// </summary>
        public ToolStripComboBoxEx()
            : base(new ComboBoxEx())
        {
        }

        /// <summary>
        /// The hosted combo box.
        /// </summary>
        public ComboBoxEx ComboBoxExControl { get { return this.Control as ComboBoxEx; } }
    }
}
