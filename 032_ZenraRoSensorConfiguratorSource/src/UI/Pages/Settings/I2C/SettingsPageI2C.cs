using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    /// <summary>
    /// Page for the I2C root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageI2C : TitledSettingsPage
    {
        public SettingsPageI2C(I2CConfig cfg)
            : base("I2C", HelpPages.I2C)
        {
        }
    }
}
