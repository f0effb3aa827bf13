/*
 * Builds the global settings dialog on ConfigurationDialogBaseForm. The base constructor receives
 * the page to open, InitializeConfigurationPages adds one button and page controller per
 * ConfigDialogPages value, and the help request opens the global settings help.
 */
using DevComponents.DotNetBar;
using Vector.Common.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// The global settings dialog: general, code generation and the documentation pages (PDF,
    /// text, CSV, image) in the order of <see cref="ConfigDialogPages"/>; opens at the given page.
    /// </summary>
    public class ConfigDialog : ConfigurationDialogBaseForm
    {
        private readonly IMainController mMainController;

        /// <summary>
        /// An int page is cast to uint, so a negative value wraps around instead of failing; for
        /// example, -1 becomes 4294967295.
        /// </summary>
        public ConfigDialog(int page, IMainController mainController)
            : this((uint)page, mainController)
        {
        }

        public ConfigDialog(uint page, IMainController mainController)
            : base(page)
        {
            mMainController = mainController;
        }

        protected override void InitializeConfigurationPages()
        {
            // The order of these calls decides the order of the buttons. Only General and CodeGen
            // receive the main controller.
            AddPage(ConfigDialogPages.General, new ConfigPageGeneral(mMainController));
            AddPage(ConfigDialogPages.CodeGen, new ConfigPageCodeGen(mMainController));
            AddPage(ConfigDialogPages.DocGenPdf, new ConfigPageDocGenPdf());
            AddPage(ConfigDialogPages.DocGenTxt, new ConfigPageDocGenTxt());
            AddPage(ConfigDialogPages.DocGenCsv, new ConfigPageDocGenCsv());
            AddPage(ConfigDialogPages.DocGenImg, new ConfigPageDocGenImg());
        }

        protected override void ShowHelp()
        {
            CANoeHelpProvider.Instance.ShowGlobalSettingsDialogHelp();
        }

        private void AddPage(ConfigDialogPages page, IConfigurationPageController controller)
        {
            // The button's text and name are the enum member's name, so renaming a member changes
            // what the user sees.
            ButtonItem button = new ButtonItem { Text = page.ToString(), Name = page.ToString() };
            mButtonsPanel.Items.Add(button);
            AddConfigurationPage(button, controller);
        }
    }
}
