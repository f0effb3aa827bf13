/*
 * Services a settings page calls on its host: showing help pages, jumping to another item,
 * refreshing the tree, expanding nodes and opening hardware configuration.
 */
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common
{
    internal interface ISettingsPageService : IHelpPresenter
    {
        void NavigateToOtherItem(ConfigItem item);
        void RefreshNavigationTree();
        void SetItemExpansionState(ConfigItem item, bool expanded);
        void ShowHardwareConfigDialog(HardwareInterfaceTypes hwType);
    }
}
