using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Uart
{
    /// <summary>
    /// Page for the Uart root of the tree: it binds no values and selects the help page.
    /// </summary>
    internal class SettingsPageUart : TitledSettingsPage
    {
        public SettingsPageUart(UartConfig cfg)
            : base("Uart", HelpPages.Uart)
        {
        }
    }
}
