/*
 * A TextBox that keeps only text passing NumericalInputUtils.InputValidation for the current mode
 * and interval setting, and reverts any other change to the last accepted text. Each change is
 * then announced through the internal TextChangedEvent, which NumericalControl listens to.
 * Changing Mode rewrites the text from Values in the new format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    public class NumericalTextBox : TextBox
    {
        /// <summary>
        /// Holds the last text that passed validation; it starts empty, and a rejected edit is
        /// reset to it.
        /// </summary>
        private string currentText = "";

        internal class TextChangedEventArgs : EventArgs
        {
            public string Text { get; set; }
        }

        public bool Empty { get { return (0 == TextLength); } }

        NumericalMode mCurrentNumericalMode;
        [System.ComponentModel.Browsable(true)]
        public NumericalMode Mode
        {
            get { return mCurrentNumericalMode; }
            set
            {
                mCurrentNumericalMode = value;
                Text = NumericalInputUtils.GenerateOutputString(mCurrentNumericalMode, Values);
            }
        }

        public bool IsIntervalSupported { get; set; }

        public List<Double> Values { get; private set; }

        internal event EventHandler<TextChangedEventArgs> TextChangedEvent;

        public NumericalTextBox()
        {
            // Values must exist before Mode is set, because the Mode setter builds the text from
            // it.
            Values = new List<double>();
            Mode = NumericalMode.Decimal;
            IsIntervalSupported = false;
            Dock = DockStyle.Fill;
        }

        public override string ToString()
        {
            return Text;
        }

        public string GetStringValue(Double doubleValue)
        {
            switch (Mode)
            {
                case NumericalMode.Decimal:
                    return doubleValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // For example, 255.9 truncates to 255 and gives FF, while -1 gives sixteen F
                // digits because the long is formatted in two's complement.
                case NumericalMode.Hexadecimal:
                    // Hex output formats the value's integer part with "X", which takes integers only.
                    return ((long)doubleValue).ToString("X", System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return string.Empty;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (NumericalInputUtils.InputValidation(Mode, IsIntervalSupported, Text))
            {
                currentText = Text;
            }
            else
            {
                // Assigning the old text re-enters this method, so listeners may be notified of
                // the restored text before this call continues.
                Text = currentText;
            }
           
            base.OnTextChanged(e);
            if (TextChangedEvent != null)
            {
                TextChangedEvent(this, new TextChangedEventArgs { Text = Text });
            }
            // After every change, including a reverted one, the box takes focus and the caret
            // moves to the end of the text.
            Focus();
            SelectionStart = Text.Length;
        }
    }
}
