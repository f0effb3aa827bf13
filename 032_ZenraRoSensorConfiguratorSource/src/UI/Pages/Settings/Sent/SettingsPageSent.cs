using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    /// <summary>
    /// Page for the Sent root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageSent : TitledSettingsPage
    {
        public SettingsPageSent(SentConfig cfg)
            : base("Sent", HelpPages.Sent)
        {
        }
    }
}
