/*
 * Lets a caller ask for a help page chosen from HelpPages.
 */
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Backend.Interfaces
{
    public interface IHelpPresenter
    {
        void ShowHelpPage(HelpPages page);
    }
}
