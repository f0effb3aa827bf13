using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    /// <summary>
    /// Page for the I2CMaster root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageEcuI2C : TitledSettingsPage
    {
        public SettingsPageEcuI2C(I2CMasterConfig cfg)
            : base("I2CMaster", HelpPages.I2CEcu)
        {
        }
    }
}
