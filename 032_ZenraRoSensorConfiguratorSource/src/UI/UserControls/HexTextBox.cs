/*
 * Limits a TextBox to hex characters: on every text change it upper-cases the text, drops anything
 * that is not a digit or A-F, and puts the selection back. For example, typing "1a-z2" leaves
 * "1A2".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    [SuppressMessage(@"Microsoft.Naming",
                     @"CA1709:IdentifiersShouldBeCasedCorrectly",
                     MessageId = @"Hex",
                     Justification = @"Microsoft standard naming conventions.")]
    [SuppressMessage(@"Microsoft.Naming",
                     @"CA1720:IdentifiersShouldNotContainTypeNames",
                     MessageId = @"int",
                     Justification = @"Microsoft standard naming conventions.")]
    [SuppressMessage(@"Microsoft.Documentation",
                     @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                     Justification = @"Internal project.")]
    public class HexTextBox : TextBox
    {
        public HexTextBox()
        {
            TextChanged += OnTextChanged;
        }

        private static string CleanString(string s)
        {
            // Upper-casing first lets lower-case a-f survive the filter; ToUpper uses the current
            // culture.
            return s.ToUpper().Where(IsHexChar).Aggregate("", (current, c) => current + c);
        }

        private static bool IsHexChar(char c)
        {
            // char.IsDigit accepts any Unicode decimal digit, not only 0-9.
            if (char.IsDigit(c))
            {
                return true;
            }
            return (c == @"A"[0] || c == @"B"[0] || c == @"C"[0] || c == @"D"[0] || c == @"E"[0] || c == @"F"[0]);
        }

        [SuppressMessage(@"Microsoft.Usage",
                         @"CA2208:InstantiateArgumentExceptionsCorrectly",
                         Justification = @"Internal usage only.")]
        private void OnTextChanged(object sender, EventArgs e)
        {
            // Assigning Text resets the caret, so the selection is saved and restored around it;
            // when characters are dropped, the restored position refers to the shorter text.
            var start = SelectionStart;
            var length = SelectionLength;
            Text = CleanString(Text);
            SelectionStart = start;
            SelectionLength = length;
        }
    }
}
