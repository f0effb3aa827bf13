// Host stand-in for part 019: a control of the host's control library, on part 019's single-symbol base: it shows
// its variable's value and sends a value typed and confirmed with Enter.
using System.Globalization;
using System.Windows.Forms;
using JaldaNex.Panels.Common;

namespace HostStart.Panels019
{
    [SupportedSymbolTypes(SymbolTypes.Signal | SymbolTypes.SystemVariable | SymbolTypes.EnvironmentVariable)]
    [SupportedSymbolDataTypes(SymbolDataTypes.Long | SymbolDataTypes.Double)]
    public class ValueBox019 : SingleSymbolPanelControl
    {
        private readonly TextBox mTextBox = new TextBox();

        public ValueBox019()
        {
            mTextBox.Dock = DockStyle.Fill;
            mTextBox.KeyDown += TextBox_KeyDown;
            Controls.Add(mTextBox);
            Size = new System.Drawing.Size(120, 22);
        }

        public string DisplayedText
        {
            get { return mTextBox.Text; }
        }

        public override void OnRxValue(Symbol symbol)
        {
            base.OnRxValue(symbol);
            mTextBox.Text = symbol.PhysValue.SymbolCurrentValue.DoubleValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sends the value as the user confirms it.
        /// </summary>
        public bool SendText(string text)
        {
            double value;
            if (RuntimeSymbol == null || DisplayOnly || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            RuntimeSymbol.PhysValue.SymbolCurrentValue.DoubleValue = value;
            RuntimeSymbol.PhysValue.SymbolCurrentValue.LongValue = (long)value;
            TxValue();
            return true;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SendText(mTextBox.Text);
                e.SuppressKeyPress = true;
            }
        }
    }
}
