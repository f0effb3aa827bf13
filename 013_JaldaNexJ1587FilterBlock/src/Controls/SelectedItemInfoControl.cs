namespace JaldaNex.J1587.FilterBlock.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows the name of the selected filter above the property grid of a filter view.
    /// </summary>
    internal class SelectedItemInfoControl : Label
    {
        /// <summary>
        /// Creates the control.
        /// </summary>
        public SelectedItemInfoControl()
        {
            AutoEllipsis = true;
        }

        /// <summary>
        /// Gets or sets the text shown.
        /// </summary>
        public string DisplayText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
