using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    /// <summary>
    /// Page for the I2CSignalHolder root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageSignalHolderI2C : TitledSettingsPage
    {
        public SettingsPageSignalHolderI2C(I2CSignalHolderConfig cfg)
            : base("I2CSignalHolder", HelpPages.I2CSignal)
        {
        }
    }
}
