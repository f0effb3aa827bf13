using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    /// <summary>
    /// Page for the Sent root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageSent : SettingsPageBase
    {
        private readonly SentConfig mCfg;
        private TitledGroup mTitledGroup;

        public SettingsPageSent(SentConfig cfg)
        {
            InitializeComponent();
            mCfg = cfg;
            HelpPage = HelpPages.Sent;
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
            mTitledGroup.Text = "Sent";
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroup);
            Name = "SettingsPageSent";
            ResumeLayout(false);
        }
    }
}
