using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.FlexRay.FilterBlock.Controls
{
    /// <summary>
    /// Shows the name of the selected filter above its property grid.
    /// </summary>
    public class SelectedItemInfoControl : UserControl
    {
        private Label mLabel;

        /// <summary>
        /// The label fills the control and shows the text in bold.
        /// </summary>
        public SelectedItemInfoControl()
        {
            mLabel = new Label();
            mLabel.Dock = DockStyle.Fill;
            mLabel.TextAlign = ContentAlignment.MiddleLeft;
            mLabel.AutoEllipsis = true;
            mLabel.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(mLabel);
            Height = 20;
        }

        /// <summary>
        /// The text shown: the name of the selected item, or "-" if none is selected.
        /// </summary>
        public string DisplayText
        {
            get { return mLabel.Text; }
            set { mLabel.Text = value; }
        }
    }
}
