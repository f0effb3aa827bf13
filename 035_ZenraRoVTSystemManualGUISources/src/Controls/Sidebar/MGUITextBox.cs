/*
 * A WinForms text box that holds a numeric value and shows it with an optional unit suffix,
 * rounded to a whole number or to nine decimals. Setting Value rewrites the text only while the
 * user is not editing. Gaining focus strips the unit and saves the old text. Validating parses the
 * typed text, which may end in an SI prefix letter, and then either stores the new value or
 * restores the saved text. Enter moves focus to the list view controller when one has been set.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public sealed class MGUITextBox : TextBox
    {
        private readonly bool mIsIntegerType;

        /// <summary>
        /// Empty means no unit; ValueToString and the focus handler compare against "" to skip the
        /// suffix.
        /// </summary>
        private readonly string mUnit = "";

        private string mBackupText;
        /// <summary>
        /// Set from GotFocus until Validating ends; while set, the Value setter ignores assignments
        /// so outside updates cannot overwrite what the user is typing.
        /// </summary>
        private bool mIsInEditMode;
        private MGUIListViewController mLvController;
        private double mValue;

        public string Unit
        {
            get { return mUnit; }
        }

        public double Value
        {
            get { return mValue; }
            set
            {
                if (!mIsInEditMode)
                {
                    // Rounding here to 0 or 9 decimals keeps the stored value equal to what
                    // ValueToString displays.
                    mValue = Math.Round(value, mIsIntegerType ? 0 : 9);
                    Text = ValueToString(mValue);
                }
            }
        }

        public MGUITextBox(string unit, bool integerType = false)
        {
            TextAlign = HorizontalAlignment.Right;
            BorderStyle = BorderStyle.None;
            mIsIntegerType = integerType;
            mUnit = unit;
            // Shows the initial zero, e.g. "0.0 V" for unit "V" or "0" for an integer box without
            // unit.
            Text = ValueToString(mValue);

            GotFocus += MGUITextBox_GotFocus;
            KeyPress += MGUITextBox_KeyPress;
            Validating += MGUITextBox_Validating;
        }

        /// <summary>
        /// Any character not listed returns 1.0, so an unknown suffix leaves the number unscaled;
        /// both the micro sign and 'u' mean 1e-6.
        /// </summary>
        private static double GetSIFactor(char symbol)
        {
            if (symbol == 'Y')
            {
                return 1e24;
            }
            if (symbol == 'Z')
            {
                return 1e21;
            }
            if (symbol == 'E')
            {
                return 1e18;
            }
            if (symbol == 'P')
            {
                return 1e15;
            }
            if (symbol == 'T')
            {
                return 1e12;
            }
            if (symbol == 'G')
            {
                return 1e9;
            }
            if (symbol == 'M')
            {
                return 1e6;
            }
            if (symbol == 'k')
            {
                return 1e3;
            }
            if (symbol == 'h')
            {
                return 1e2;
            }
            if (symbol == 'd')
            {
                return 1e-1;
            }
            if (symbol == 'c')
            {
                return 1e-2;
            }
            if (symbol == 'm')
            {
                return 1e-3;
            }
            if (symbol == '\u00B5' || symbol == 'u')
            {
                return 1e-6;
            }
            if (symbol == 'n')
            {
                return 1e-9;
            }
            if (symbol == 'p')
            {
                return 1e-12;
            }
            if (symbol == 'f')
            {
                return 1e-15;
            }
            if (symbol == 'a')
            {
                return 1e-18;
            }
            if (symbol == 'z')
            {
                return 1e-21;
            }
            if (symbol == 'y')
            {
                return 1e-24;
            }
            return 1.0;
        }

        private void MGUITextBox_GotFocus(object sender, EventArgs e)
        {
            mIsInEditMode = true;
            mBackupText = Text;
            if (mUnit != "" && Text.EndsWith(mUnit))
            {
                // Removes the unit plus the space ValueToString puts before it, so "12.5 V"
                // becomes "12.5".
                Text = Text.Substring(0, Text.Length - (mUnit.Length + 1));
            }
        }

        private void MGUITextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && mLvController != null)
            {
                mLvController.SetFocusToListView();
                // Marking the key handled stops the text box from processing Enter any further.
                e.Handled = true;
            }
        }

        private void MGUITextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double result;
            if (TryParseDouble(Text, out result))
            {
                // Edit mode must be cleared before assigning, otherwise the Value setter would
                // discard the result.
                mIsInEditMode = false;
                Value = result;
            }
            else
            {
                // Invalid input restores the text captured on focus, unit included, and leaves
                // mValue unchanged.
                Text = mBackupText;
            }
            mIsInEditMode = false;
        }

        public void SetListViewController(MGUIListViewController lvc)
        {
            mLvController = lvc;
        }

        /// <summary>
        ///     This function tries to parse a string
        ///     matching "X.XXX e+x [&lt;SI-prefix&gt;]" to a double value.
        /// </summary>
        /// <param name="text">text to parse</param>
        /// <param name="value">out: parsed value</param>
        /// <returns>true/false if parsing succeeded</returns>
        public bool TryParseDouble(string text, out double value)
        {
            if (string.IsNullOrEmpty(text))
            {
                value = 0;
                return false;
            }

            // Remove whitespace
            text = text.Replace(" ", "");
            // A single comma is taken as the decimal separator, so "1,5" becomes "1.5"; text with
            // several commas is passed on unchanged.
            if (text.Count(c => c == ',') == 1)
            {
                text = text.Replace(',', '.');
            }

            // Check if double is parseable?
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return true;
            }

            // Check if SI-prefix is available
            var i = text.Length - 1;
            // Scans back to the last digit to split number from suffix; if no digit is found after
            // index 0, i stops at 0 and only the first character counts as the number. Example:
            // "4.7kV" stops at '7', giving number "4.7" and suffix "kV".
            for (; i > 0; i--)
            {
                if (char.IsDigit(text[i]))
                {
                    break;
                }
            }

            var unit = text.Substring(i + 1);
            var number = text.Substring(0, i + 1);

            // Check if first part is parseable
            if (!double.TryParse(number, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                value = 0;
                return false;
            }

            // Scales only when the suffix is one character or a prefix plus the unit. With unit
            // "V", "4.7kV" gives 4.7 * 1e3 = 4700, while "4.7V" applies GetSIFactor('V') = 1.0.
            // Other suffixes are ignored, and parsing still reports success.
            if (unit.Length == (mUnit.Length + 1) || unit.Length == 1)
            {
                value = value * GetSIFactor(unit[0]);
            }

            return true;
        }

        private string ValueToString(double value)
        {
            string valueAsString;
            if (mIsIntegerType)
            {
                value = Math.Round(value, 0);
                valueAsString = value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                value = Math.Round(value, 9);
                // The format always shows at least one decimal and at most nine, so 2 gives "2.0"
                // and 0.1234 gives "0.1234".
                valueAsString = value.ToString("0.0########", CultureInfo.InvariantCulture);
            }
            if (mUnit != "")
            {
                valueAsString += " " + mUnit;
            }
            return valueAsString;
        }
    }
}
