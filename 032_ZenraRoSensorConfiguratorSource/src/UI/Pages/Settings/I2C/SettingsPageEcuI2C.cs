using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    /// <summary>
    /// Page for the I2CMaster root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageEcuI2C : SettingsPageBase
    {
        private readonly I2CMasterConfig mCfg;
        private TitledGroup mTitledGroup;

        public SettingsPageEcuI2C(I2CMasterConfig cfg)
        {
            InitializeComponent();
            mCfg = cfg;
            HelpPage = HelpPages.I2CEcu;
        }

        /// <summary>
        /// Empty because the page binds no values.
        /// </summary>
        public override void RefreshGuiSettings()
        {
        }

        private void InitializeComponent()
        {
            mTitledGroup = new TitledGroup();
            SuspendLayout();
            mTitledGroup.AutoSizeGroup = true;
            mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            mTitledGroup.Dock = DockStyle.Top;
            mTitledGroup.Name = "mTitledGroup";
            mTitledGroup.Text = "I2CMaster";
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroup);
            Name = "SettingsPageEcuI2C";
            ResumeLayout(false);
        }
    }
}
