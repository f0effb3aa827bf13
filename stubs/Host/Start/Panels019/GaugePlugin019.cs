// Host stand-in for part 019: a third-party plugin control (Vector.PanelControlPlugin) that a PluginPanelControl loads
// by name from this program's file: a bar and a label show the value it is handed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Vector.PanelControlPlugin;

namespace HostStart.Panels019
{
    public class GaugePlugin019 : IPluginPanelControl, IProvidesSupportedDataTypes
    {
        private readonly Panel mPanel = new Panel();
        private readonly ProgressBar mBar = new ProgressBar();
        private readonly Label mLabel = new Label();
        private IExchangeSymbolValue mValue;

        public GaugePlugin019()
        {
            mPanel.Size = new Size(160, 48);
            mBar.Dock = DockStyle.Top;
            mBar.Maximum = 250;
            mLabel.Dock = DockStyle.Fill;
            mLabel.TextAlign = ContentAlignment.MiddleCenter;
            mPanel.Controls.Add(mLabel);
            mPanel.Controls.Add(mBar);
        }

        /// <summary>
        /// The largest value the bar shows (a plugin property the panel designer lists).
        /// </summary>
        public int Maximum
        {
            get { return mBar.Maximum; }
            set { mBar.Maximum = value; }
        }

        public string ShownText
        {
            get { return mLabel.Text; }
        }

        public Control ExternalControl
        {
            get { return mPanel; }
        }

        public bool Enabled
        {
            get { return mPanel.Enabled; }
            set { mPanel.Enabled = value; }
        }

        public bool SupportsPropertyBackColor
        {
            get { return true; }
        }

        public bool SupportsPropertyForeColor
        {
            get { return true; }
        }

        public Color ControlBackColor
        {
            get { return mPanel.BackColor; }
            set { mPanel.BackColor = value; }
        }

        public Color ControlForeColor
        {
            get { return mLabel.ForeColor; }
            set { mLabel.ForeColor = value; }
        }

        public List<string> SupportedProperties
        {
            get { return new List<string> { "Maximum" }; }
        }

        public ExchangeSymbolDataType SupportedDataTypes
        {
            get { return ExchangeSymbolDataType.Long | ExchangeSymbolDataType.Double; }
        }

        public void Initialize(IExchangeSymbolValue exchangeSymbolValue)
        {
            mValue = exchangeSymbolValue;
            mValue.ValueChanged += (sender, e) => ShowValue();
        }

        public bool SerializeSupportedProperties(ref string value)
        {
            value = "Maximum=" + Maximum.ToString(CultureInfo.InvariantCulture);
            return true;
        }

        public bool DeserializeSupportedProperties(string value)
        {
            int maximum;
            if (value != null && value.StartsWith("Maximum=") && int.TryParse(value.Substring(8), NumberStyles.Integer, CultureInfo.InvariantCulture, out maximum))
            {
                Maximum = maximum;
                return true;
            }
            return false;
        }

        private void ShowValue()
        {
            double value = mValue.DoubleValue;
            mBar.Value = (int)Math.Max(mBar.Minimum, Math.Min(mBar.Maximum, value));
            mLabel.Text = value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
