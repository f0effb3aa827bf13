/*
 * A borderless, centred text box that accepts only the digits of one byte field and reads back as
 * a byte. OnKeyPress filters keystrokes and OnTextChanged rewrites decimal text above 255. Value
 * parses whatever text remains, clamping it and falling back to 0, so it never throws.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// One field of an address control: a byte typed in decimal (up to 255) or hexadecimal.
    /// </summary>
    public class FieldControl : TextBox
    {
        private bool mIsHex;

        public FieldControl()
        {
            BorderStyle = BorderStyle.None;
            TextAlign = HorizontalAlignment.Center;
            // Three characters hold any decimal byte; in hex mode they also allow text up to
            // "FFF", which Value clamps to 255.
            MaxLength = 3;
        }

        /// <summary>
        /// True when the field takes hexadecimal digits.
        /// </summary>
        public bool IsHex
        {
            get { return mIsHex; }
            set
            {
                mIsHex = value;
                // Uppercase input matches the "X2" text that GetStringValue produces.
                CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal;
            }
        }

        /// <summary>
        /// The field's byte; an empty field is 0.
        /// </summary>
        public byte Value
        {
            get
            {
                if (string.IsNullOrEmpty(Text))
                {
                    return 0;
                }
                int value;
                bool ok = IsHex
                    ? int.TryParse(Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
                    : int.TryParse(Text, NumberStyles.None, CultureInfo.InvariantCulture, out value);
                // Example: hex "FFF" parses to 4095 and reads as 255; text that fails to parse
                // reads as 0.
                return ok ? (byte)Math.Min(Math.Max(value, 0), 255) : (byte)0;
            }
        }

        /// <summary>
        /// The text the field shows for a byte.
        /// </summary>
        public string GetStringValue(byte value)
        {
            // Example: 10 gives "0A" in hex mode and "10" in decimal mode; hex always has two
            // digits.
            return IsHex ? value.ToString("X2", CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // Returns the raw text, not the parsed Value, so an empty field gives an empty string
            // rather than 0.
            return Text;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Control characters such as Backspace and the clipboard shortcuts pass unfiltered,
            // and a key that a KeyPress handler already handled is left as it is.
            if (e.Handled || char.IsControl(e.KeyChar))
            {
                return;
            }
            bool valid = IsHex ? Uri.IsHexDigit(e.KeyChar) : char.IsDigit(e.KeyChar);
            // Setting Handled to true drops the character.
            e.Handled = !valid;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!IsHex && Text.Length > 0 && int.TryParse(Text, NumberStyles.None, CultureInfo.InvariantCulture, out int value) && value > 255)
            {
                // Example: typing "300" puts "255" in the field. The assignment re-enters this
                // method, which raises TextChanged for "255", so the event is never raised for the
                // over-range text. The caret is moved to the end because replacing Text resets it.
                Text = "255";
                SelectionStart = Text.Length;
                return;
            }
            base.OnTextChanged(e);
        }
    }
}
