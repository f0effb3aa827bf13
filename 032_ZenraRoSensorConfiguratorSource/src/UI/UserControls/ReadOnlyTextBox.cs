/*
 * A text box that blocks typing but stays enabled, drawn in the system control and gray text
 * colors.
 */
using System.Drawing;
using System.Windows.Forms;


namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    class ReadOnlyTextBox : TextBox
    {
        public ReadOnlyTextBox()
        {
            this.ReadOnly = true;
            // Keeping it enabled lets users still select and copy the text, which a disabled box
            // would not allow.
            this.Enabled = true;
            this.BackColor = SystemColors.Control;
            this.ForeColor = SystemColors.GrayText;
        }
    }
}
