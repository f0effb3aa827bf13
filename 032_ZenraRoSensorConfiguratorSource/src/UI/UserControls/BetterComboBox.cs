namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Globalization;

    /// <summary>
    /// Provides better usability for drop down list boxes.
    /// </summary>
    internal class BetterComboBox : ComboBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetterComboBox"/> class.
        /// </summary>
        public BetterComboBox()
        {
            this.DropDown += AdjustWidthComboBox_DropDown;
            this.Validating += this.BetterComboBox_Validating;
            this.KeyDown += BetterComboBox_KeyDown;
        }

        /// <summary>
        /// Gets or sets the maximum value that will be accepted by this control.
        /// The bounds are ignored if both this value and <see cref="MinimumValue"/> are zero.
        /// </summary>
        public long MaximumValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum value that will be accepted by this control.
        /// The bounds are ignored if both this value and <see cref="MaximumValue"/> are zero.
        /// </summary>
        public long MinimumValue { get; set; }

        /// <summary>
        /// Handles the dropdown event by readjusting the size of the drop-down list based on the content.
        /// </summary>
        /// <param name="sender">Source object of the event.</param>
        /// <param name="e">Arguments containing the event.</param>
        private static void AdjustWidthComboBox_DropDown(object sender, EventArgs e)
        {
            var c = (ComboBox)sender;
            int newWidth = c.DropDownWidth;
            using (var g = c.CreateGraphics())
            {
                var font = c.Font;
                // A scroll bar appears only when there are more items than MaxDropDownItems, so
                // only then does it take room from the text.
                int vertScrollBarWidth = (c.Items.Count > c.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

                // Items are measured by their ToString text, so the width follows what the list
                // shows; a null item would throw here.
                var itemsAsStrings = c.Items.Cast<object>().Select(item => item.ToString());
                // The current DropDownWidth joins the candidates, so the list only ever widens and
                // never shrinks below its configured width. With a scroll bar, each measured width
                // grows by the scroll bar width.
                newWidth = itemsAsStrings.Select(s => (int)g.MeasureString(s, font).Width + vertScrollBarWidth).Concat(new[] { newWidth }).Max();
            }

            c.DropDownWidth = newWidth;
        }

        /// <summary>
        /// Only allows integer inputs in this control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private static void BetterComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The key code is cast to a char, so only the top-row digit keys map to '0'..'9';
            // numpad digit key codes do not fall in that range.
            bool isNumber = char.IsDigit((char)e.KeyCode);
            bool isBackspace = e.KeyCode == Keys.Back;
            bool isCopy = e.KeyCode == Keys.C && e.Control;
            bool isPaste = e.KeyCode == Keys.V && e.Control;
            bool isSelectAll = e.KeyCode == Keys.A && e.Control;

            bool doProcessInput = isNumber || isBackspace || isCopy || isPaste || isSelectAll;

            // Suppressing the key press still lets KeyDown reach the combo box, so arrows and
            // other navigation keys work; only the typed character is dropped.
            e.SuppressKeyPress = !doProcessInput;
            e.Handled = false;
        }

        /// <summary>
        /// Clamps the value in the <see cref="ComboBox"/> between the resolved lower and upper bound.
        /// For this purpose the text must be a number in decimal number system.
        /// </summary>
        /// <param name="sender">Source object of the event.</param>
        /// <param name="e">Arguments containing the event.</param>
        private void BetterComboBox_Validating(object sender, CancelEventArgs e)
        {
            long enteredValue;
            // Empty or non-numeric text falls back to MinimumValue even when both bounds are zero,
            // where it becomes "0".
            if (!long.TryParse(this.Text, out enteredValue))
            {
                this.Text = this.MinimumValue.ToString(CultureInfo.InvariantCulture);
                return;
            }

            // Both bounds zero means unbounded, so any parsed long is kept as entered.
            if (this.MinimumValue == 0 && this.MaximumValue == 0)
            {
                return;
            }

            // Example: with bounds 1..10, "0" becomes "1" and "15" becomes "10". Both checks use
            // the original entered value, so a later check does not see the earlier clamped text.
            if (enteredValue < this.MinimumValue)
            {
                this.Text = this.MinimumValue.ToString(CultureInfo.InvariantCulture);
            }

            if (enteredValue > this.MaximumValue)
            {
                this.Text = this.MaximumValue.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
