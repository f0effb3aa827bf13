/*
 * Settings page for an SPI signal holder. It only stores the given config and selects the SPI
 * signal help page. Its layout holds one titled group with a label.
 */
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;


namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    internal partial class SettingsPageSignalHolderSpi : Common.SettingsPageBase
    {
        private SpiSignalHolderConfig mCfg;


        public SettingsPageSignalHolderSpi(SpiSignalHolderConfig cfg)
        {
            InitializeComponent();

            this.mCfg       = cfg;
            this.HelpPage   = HelpPages.SpiSignal;
        }
    }
}
