namespace JaldaNex.FlexRay.FilterBlock.Controls
{
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using JaldaNex.FlexRay.FilterBlock;

    /// <summary>
    /// A class which represents an control host for <see cref="ComboBoxEx"/>
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip | ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripComboBoxEx : ToolStripControlHost
    {
        /// <summary>Initializes a new instance of the <see cref="ToolStripComboBoxEx" /> class.</summary>
        public ToolStripComboBoxEx()
            : base(new ComboBoxEx())
        {
        }

        /// <summary>
        /// Gets a combobox ex instance.
        /// </summary>
        public ComboBoxEx ComboBoxExControl { get { return this.Control as ComboBoxEx; } }
    }
}
