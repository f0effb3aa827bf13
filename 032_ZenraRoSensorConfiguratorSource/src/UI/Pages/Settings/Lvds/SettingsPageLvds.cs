using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Lvds
{
    /// <summary>
    /// Page for the Lvds root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageLvds : TitledSettingsPage
    {
        public SettingsPageLvds(LvdsConfig cfg)
            : base("Lvds", HelpPages.Uart)
        {
        }
    }
}
