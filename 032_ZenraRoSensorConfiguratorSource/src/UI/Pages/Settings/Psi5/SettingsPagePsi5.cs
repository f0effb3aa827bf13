using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    /// <summary>
    /// Page for the Psi5 root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPagePsi5 : SettingsPageBase
    {
        private readonly Psi5Config mCfg;
        private TitledGroup mTitledGroup;

        public SettingsPagePsi5(Psi5Config cfg)
        {
            InitializeComponent();
            mCfg = cfg;
            HelpPage = HelpPages.Psi5;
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
            mTitledGroup.Text = "Psi5";
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroup);
            Name = "SettingsPagePsi5";
            ResumeLayout(false);
        }
    }
}
