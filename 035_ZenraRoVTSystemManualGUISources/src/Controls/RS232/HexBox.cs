/*
 * Makes a text box that, in hex mode, accepts only space-separated hex bytes and returns them as a
 * byte array. Each text change is checked, and invalid text is rolled back to the last valid text.
 * The text is then upper-cased and spaced so that each pair of digits is followed by one blank.
 * Outside hex mode the change handler does nothing and GetData converts the plain text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.RS232
{
    public class HexBox : TextBox
    {
        public bool UseHexMode
        {
            get { return mUseHex; }
            // Setting the mode, even to the value it already has, clears the text.
            set
            {
                mUseHex = value;
                Text = "";
            }
        }

        public HexBox()
        {
            TextChanged += HexBox_TextChanged;
        }

        /// <summary>
        /// Adds a blank after two non-blank characters at the end, so typing A then B gives "AB ".
        /// </summary>
        private void AppendSpace()
        {
            if (Text.Length < 2)
                return;

            if (Text[Text.Length - 1] != ' ' && Text[Text.Length - 2] != ' ')
                Text += ' ';
        }

        /// <summary>
        /// Expects text that has passed IsValid; each blank-separated token becomes one byte.
        /// </summary>
        private static byte[] ConvertStringToBytes(string text)
        {
            var strbytes = text.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            byte[] newBytes = new byte[strbytes.Length];
            int index = 0;

            foreach (var strbyte in strbytes)
            {
                var parsedByte = byte.Parse(strbyte, NumberStyles.HexNumber);
                newBytes[index] = parsedByte;
                index++;
            }

            return newBytes;
        }

        private void FormatText()
        {
            Text = Text.ToUpper();
        }

        public byte[] GetData()
        {
            // Empty text gives null in both modes.
            if (Text.Length <= 0)
                return null;

            if (!UseHexMode)
                return Text.ToByteArray();

            return ConvertStringToBytes(Text);
        }

        private void HexBox_TextChanged(object sender, EventArgs e)
        {
            if (!UseHexMode)
                return;

            // Each assignment to Text below raises TextChanged again, and mUpdateLock makes those
            // nested calls return at once.
            if (mUpdateLock)
                return;

            mUpdateLock = true;

            int selStart = SelectionStart;
            // If the caret was at the end, it is moved to the new end after a blank may have been
            // added.
            bool[] checkSelection = {selStart == Text.Length};

            if (IsValid(Text))
                mOldText = Text;
            else
                Text = mOldText;

            FormatText();
            AppendSpace();
            MergeBlanks();

            SelectionStart = selStart;

            if (checkSelection[0])
                SelectionStart = Text.Length;

            mUpdateLock = false;
        }

        /// <summary>
        /// Each token must parse as a hex byte, so "FF" passes and "100" fails. Empty text counts
        /// as valid.
        /// </summary>
        private static bool IsValid(string text)
        {
            var values = text.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            bool valid = true;
            byte dummy;

            foreach (var val in values)
            {
                if (!byte.TryParse(val, NumberStyles.HexNumber, null, out dummy))
                {
                    valid = false;
                    break;
                }
            }

            return valid;
        }

        private void MergeBlanks()
        {
            var regex = new Regex("[ ]{2,}", RegexOptions.None);
            Text = regex.Replace(Text, " ");
        }

        private bool mUpdateLock;
        private bool mUseHex;

        private string mOldText = "";
    }
}
