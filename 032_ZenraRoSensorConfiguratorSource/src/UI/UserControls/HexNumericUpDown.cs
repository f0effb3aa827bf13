/*
 * Shows a NumericUpDown value as "0x" plus upper-case hex padded to a set digit count, and reads
 * typed hex text back into Value. UpdateEditText does the formatting from Value, and
 * ValidateEditText parses, clamps to Minimum/Maximum, then calls UpdateEditText so the text is
 * always rewritten in the canonical form. Setting HexDigitCount reformats the text at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Math = System.Math;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    [SuppressMessage(@"Microsoft.Naming",
                     @"CA1709:IdentifiersShouldBeCasedCorrectly",
                     MessageId = @"Hex",
                     Justification = @"Windows forms naming convention.")]
    [SuppressMessage(@"Microsoft.Documentation",
                     @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                     Justification = @"Internal project.")]
    public class HexNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// Minimum digit count for the "X" format: shorter values are zero-padded, longer ones are
        /// not cut, so with 2 digits 5 shows "0x05" and 300 shows "0x12C".
        /// </summary>
        private int mNumHexDigits;

        public HexNumericUpDown()
        {
            Hexadecimal = true;
            // Goes through the property setter so the initial text is already padded.
            HexDigitCount = 2;
        }

        public int HexDigitCount
        {
            get
            {
                return mNumHexDigits;
            }
            set
            {
                mNumHexDigits = value;
                UpdateEditText();
            }
        }

        [SuppressMessage(@"Microsoft.Documentation",
                         @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                         Justification = @"Internal usage only.")]
        protected override void UpdateEditText()
        {
            // Convert.ToInt32 rounds a fractional Value to the nearest integer, with halves going
            // to the even neighbour.
            var intValue = Convert.ToInt32(Value);
            Text = @"0x" + intValue.ToString(@"X" + mNumHexDigits, CultureInfo.InvariantCulture);
        }

        [SuppressMessage(@"Microsoft.Design",
                         @"CA1031:DoNotCatchGeneralExceptionTypes",
                         Justification = @"General catch of any invalid value and restore the previous value.")]
        [SuppressMessage(@"Microsoft.Documentation",
                         @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                         Justification = @"Internal usage only.")]
        protected override void ValidateEditText()
        {
            try
            {
                var userViewText = Text;
                if (!string.IsNullOrEmpty(userViewText))
                {
                    if (userViewText.StartsWith(@"0x", StringComparison.Ordinal))
                    {
                        // Only an exact lower-case "0x" prefix is stripped here before parsing.
                        userViewText = userViewText.Substring(2);
                    }

                    // Base-16 parse; invalid or out-of-range text throws and is caught below.
                    // Eight-digit inputs from 80000000 up read as negative values, e.g. "FFFFFFFF"
                    // gives -1, which the clamp then raises to Minimum.
                    var readIntValue = Convert.ToDecimal(Convert.ToInt32(userViewText, 16));
                    // Ensure value is between min/max
                    readIntValue = Math.Max(readIntValue, Minimum);
                    readIntValue = Math.Min(readIntValue, Maximum);
                    Value = readIntValue;
                }
            }
            catch
            {
                // Restore value from before edit if user did not enter a valid number
            }
            // Clearing UserEdit marks the edit as handled; the reformat shows the new Value, or
            // the old one if parsing failed or the text was empty.
            UserEdit = false;
            UpdateEditText();
        }
    }
}
