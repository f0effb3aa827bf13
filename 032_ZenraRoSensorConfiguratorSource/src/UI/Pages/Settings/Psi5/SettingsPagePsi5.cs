using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    /// <summary>
    /// Page for the Psi5 root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPagePsi5 : TitledSettingsPage
    {
        public SettingsPagePsi5(Psi5Config cfg)
            : base("Psi5", HelpPages.Psi5)
        {
        }
    }
}
