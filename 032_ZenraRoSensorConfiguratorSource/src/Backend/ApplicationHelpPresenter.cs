using JaldaNex;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Backend
{
    /// <summary>
    /// Default implementation of IHelpPresenter
    /// </summary>
    internal class ApplicationHelpPresenter : IHelpPresenter
    {
        private readonly IApplication mApp;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="app">App to show help with</param>
        public ApplicationHelpPresenter(IApplication app)
        {
            mApp = app;
        }

        /// <inheritdoc />
        public void ShowHelpPage(HelpPages page)
        {
            // The enum's numeric value is passed as the help id, so renumbering HelpPages changes
            // which page opens.
            mApp.ShowHelp((uint)page);
        }
    }
}
