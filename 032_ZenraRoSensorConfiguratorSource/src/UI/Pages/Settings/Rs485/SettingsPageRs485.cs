using System.Linq;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Rs485
{
    /// <summary>
    /// Implement the settings page for UART.
    /// </summary>
    internal partial class SettingsPageRs485 : SettingsPageBase
    {
        /// <summary>
        /// Reference to main configuration object
        /// </summary>
        private Rs485Config mCfg;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsPageRs485"/> class.
        /// </summary>
        /// <param name="cfg">The main config.</param>
        public SettingsPageRs485(Rs485Config cfg)
        {
            InitializeComponent();
        
            mCfg = cfg;
            // This page has only a titled group with one label and no input controls, so it binds
            // nothing and RefreshGuiSettings has nothing to update. Its job is to select the help
            // page.
            HelpPage = HelpPages.Uart;
        }

        /// <summary>
        /// Refresh user interface to reflect changes from module down to GUI.
        /// </summary>
        public override void RefreshGuiSettings()
        {
        }
    }
}
