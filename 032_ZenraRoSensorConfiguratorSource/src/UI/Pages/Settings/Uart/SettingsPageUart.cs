using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Uart
{
    /// <summary>
    /// Page for the Uart root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageUart : SettingsPageBase
    {
        private readonly UartConfig mCfg;
        private TitledGroup mTitledGroup;

        public SettingsPageUart(UartConfig cfg)
        {
            InitializeComponent();
            mCfg = cfg;
            HelpPage = HelpPages.Uart;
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
            mTitledGroup.Text = "Uart";
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroup);
            Name = "SettingsPageUart";
            ResumeLayout(false);
        }
    }
}
