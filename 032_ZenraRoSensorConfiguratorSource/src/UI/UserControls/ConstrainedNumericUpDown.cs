namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// To provide the use ability the allowed values must set during the propagation.
    /// </summary>
    public class ConstrainedNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstrainedNumericUpDown"/> class.
        /// </summary>
        public ConstrainedNumericUpDown()
        {
            this.AllowedValues = new List<int>();
        }

        /// <summary>
        /// Gets or sets the allowed value collection.
        /// </summary>
        public List<int> AllowedValues { get; set; }

        /// <summary>
        /// Provides validation for the control.
        /// </summary>
        protected override void ValidateEditText()
        {
            try
            {
                // Text that does not convert throws and goes to the catch, which keeps the
                // previous Value.
                int enteredValue = Convert.ToInt32(this.Text, CultureInfo.InvariantCulture);
                if (this.AllowedValues != null && this.AllowedValues.Any())
                {
                    // Picks the allowed value nearest to the input; on a tie the later list entry
                    // wins. Example: allowed {10, 20} and input 15 give 20.
                    this.Value = this.AllowedValues.Aggregate((x, y) => Math.Abs(x - enteredValue) < Math.Abs(y - enteredValue) ? x : y);
                }
                else
                {
                    // Value outside Minimum..Maximum throws ArgumentOutOfRangeException, also
                    // caught, so the old value stays.
                    this.Value = enteredValue;
                }
            }
            catch
            {
                // Keep old value if input could not be parsed
            }

            this.UserEdit = false;
            // Rewrites the text from Value, so the field always shows the snapped or kept value
            // rather than the typed text.
            this.UpdateEditText();
        }
    }
}
