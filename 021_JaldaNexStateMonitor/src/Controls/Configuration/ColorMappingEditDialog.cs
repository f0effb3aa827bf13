/*
 * Dialog that edits one colour rule of a monitored item. The constructor keeps the caller's
 * definition and works on a copy. The text box shows the copy's condition as text, and the button
 * shows its colour. The colour button changes only the copy. The OK handler parses the text and
 * writes the condition, the limits and the colour into both the copy and the caller's definition,
 * or keeps the dialog open when the input does not parse.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
    /// <summary>
    /// Edits one colour definition of an item: the condition on the value ("x", "&lt;= x", ...,
    /// "x - y") and its colour. The dialog edits a copy; OK writes it into the definition it was
    /// given, Cancel leaves that one as it was.
    /// </summary>
    internal class ColorMappingEditDialog : Form
    {
        private ValueConfiguration mConfig;
        private ValueConfiguration mGivenConfig;
        private TextBox mTextBoxValue;
        private Button mButtonColor;
        private ErrorProvider mErrorProvider = new ErrorProvider();

        internal ColorMappingEditDialog(IMonitoredSignal signal, ValueConfiguration config, IStateMonitor sm)
        {
            mGivenConfig = config;
            // Edits go to this copy, so closing with Cancel leaves the given definition untouched.
            mConfig = new ValueConfiguration(config);
            // A null signal gives an empty title.
            Text = signal != null ? signal.DisplayName : string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);

            mTextBoxValue = new TextBox() { Name = "mTextBoxValue", Location = new Point(10, 10), Width = 200, Text = FormatValue() };
            mButtonColor = new Button() { Name = "mButtonColor", Location = new Point(220, 8), Width = 70, BackColor = mConfig.Color };
            mButtonColor.Click += mButtonColor_Click;
            Button ok = new Button() { Name = "mButtonOK", Text = "OK", Location = new Point(130, 75), DialogResult = DialogResult.OK };
            Button cancel = new Button() { Name = "mButtonCancel", Text = "Cancel", Location = new Point(215, 75), DialogResult = DialogResult.Cancel };
            ok.Click += mButtonOK_Click;
            Controls.AddRange(new Control[] { mTextBoxValue, mButtonColor, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The edited colour definition.
        /// </summary>
        internal ValueConfiguration Config
        {
            get { return mConfig; }
        }

        private string FormatValue()
        {
            // Invariant culture keeps the decimal separator a '.', so the text reads the same in
            // every locale. For example, a lower limit of 2.5 with CondSmaller shows '< 2.5', and
            // an in-range rule from 1 to 5 shows '1 - 5'.
            string lower = mConfig.Value.LowerLimit.ToString(CultureInfo.InvariantCulture);
            switch (mConfig.Condition.Condition)
            {
                case ColorCondition.ConditionType.CondSmallerOrEqual: return "<= " + lower;
                case ColorCondition.ConditionType.CondGreaterOrEqual: return ">= " + lower;
                case ColorCondition.ConditionType.CondSmaller: return "< " + lower;
                case ColorCondition.ConditionType.CondGreater: return "> " + lower;
                case ColorCondition.ConditionType.CondInRange: return lower + " - " + mConfig.Value.UpperLimit.ToString(CultureInfo.InvariantCulture);
                // Any other condition shows the plain lower limit.
                default: return lower;
            }
        }

        private void mButtonColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog() { Color = mConfig.Color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the copy and the button preview change here. The caller's definition
                    // receives the colour when OK is pressed.
                    mConfig.Color = dialog.Color;
                    mButtonColor.BackColor = dialog.Color;
                }
            }
        }

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            double lower, upper;
            ColorCondition.ConditionType condition;
            if (!Utils.Parser.ParseColorValue(mTextBoxValue.Text, out lower, out upper, out condition))
            {
                mErrorProvider.SetError(mTextBoxValue, mTextBoxValue.Text);
                // The OK button would close the dialog with OK. Setting DialogResult back to None
                // during its click keeps the dialog open, so the input can be corrected while the
                // error icon shows beside the text box.
                DialogResult = DialogResult.None;
                return;
            }
            // The copy is updated too, so after OK, Config returns the same values as the caller's
            // definition.
            mConfig.Condition.Condition = condition;
            mConfig.Value.LowerLimit = lower;
            mConfig.Value.UpperLimit = upper;
            // The caller takes the definition it passed in as the edited one.
            mGivenConfig.Condition.Condition = condition;
            mGivenConfig.Value.LowerLimit = lower;
            mGivenConfig.Value.UpperLimit = upper;
            mGivenConfig.Color = mConfig.Color;
        }
    }
}
