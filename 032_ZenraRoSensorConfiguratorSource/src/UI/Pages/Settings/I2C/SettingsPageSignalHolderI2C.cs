using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    /// <summary>
    /// Page for the I2CSignalHolder root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageSignalHolderI2C : SettingsPageBase
    {
        private readonly I2CSignalHolderConfig mCfg;
        private TitledGroup mTitledGroup;

        public SettingsPageSignalHolderI2C(I2CSignalHolderConfig cfg)
        {
            InitializeComponent();
            mCfg = cfg;
            HelpPage = HelpPages.I2CSignal;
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
            mTitledGroup.Text = "I2CSignalHolder";
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroup);
            Name = "SettingsPageSignalHolderI2C";
            ResumeLayout(false);
        }
    }
}
