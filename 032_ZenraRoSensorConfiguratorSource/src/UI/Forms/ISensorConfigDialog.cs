/*
 * Lists everything the dialog logic needs from the configurator window: yes/no questions, message
 * and error boxes, control of the navigation tree, the settings and welcome pages, the license
 * level, the validation and preset dialogs, and file choosers for XML import and export.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Validation;

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    internal interface ISensorConfigDialog
    {
        bool AskUser(string question);
        bool AskUserWithWarning(string question);
        void ExpandNavigationTree();
        string GetNavigationItemName(ConfigItem item);
        ConfigItem GetSelectedConfigItem();
        void RecreateNavigationTree(bool keepSelection);
        void RefreshCurrentSettingsPage();
        void SelectNavigationItem(ConfigItem item, bool expand);
        void SelectNavigationItemByName(string fullyQualifiedName);
        void SetLicenseLevel(LicenseLevels license);
        void SetNavigationNodeExpansionState(ConfigItem item, bool expanded);
        void ShowChannelPresetSelectionDialog(bool clearConfigBeforeAdd);
        void ShowConfigurationPage(ConfigItem configItem);
        /// <summary>
        /// Buttons are given as pairs of a string and a DialogResult, and the returned result is
        /// the one paired with the chosen button.
        /// </summary>
        DialogResult ShowCustomMessageBox(string message, MessageBoxIcon icon, List<Tuple<string, DialogResult>> buttons);
        void ShowError(string msg);
        void ShowInfo(string msg);
        bool ShowValidationIssueDialog(List<ValidationIssue> issues);
        void ShowWelcomePage();
        string ShowXmlExportFileChooser(string suggestedFileName);
        /// <summary>
        /// Takes the candidate items and returns the one ConfigItem picked for import.
        /// </summary>
        ConfigItem ShowXmlImportDialog(List<ConfigItem> availableItems);
        string ShowXmlImportFileChooser();
    }
}
