/*
 * Runs the sensor configuration editor window: a navigation tree on the left, a settings page on
 * the right, and toolbar, menu and dialog buttons. The form is a thin view that forwards user
 * actions to SensorConfigDialogController, which calls back through the public view methods to
 * swap pages, rebuild the tree, show message boxes and run file choosers. The hosted settings page
 * is kept in mCurrentPage, and each modal helper suspends that page's tooltips before showing and
 * resumes them afterwards. When the test server is running, a test endpoint is bound once the form
 * is shown, so automated tests can drive the same handlers the UI uses.
 */
#region Includes

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using JaldaNex.TestAPI.Server;
using ZenraRo.SensorConfigurator.Resources.Images;
using ZenraRo.SensorConfigurator.Source.Backend;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Controllers;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Items;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.General;
using ZenraRo.SensorConfigurator.Source.Validation;
using System.IO;

#endregion

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    /// <summary>
    /// Holds no configuration data of its own; the configuration lives behind mController, and this
    /// class only presents it and relays input.
    /// </summary>
    internal class SensorConfigDialog : SizePersistingForm, ISensorConfigDialog
    {
        /// <summary>
        /// Stays null unless InitEndpoint ran while the test server was running, so every use must
        /// check for null first.
        /// </summary>
        private SensorConfigDialogEndpoint mTestEndpoint;

        /// <summary>
        ///     Initialize the test endpoint so that the test server can control certain aspects of this dialog
        /// </summary>
        public void InitEndpoint()
        {
            // Do this only in a test environment
            if (!TestServer.Instance.IsRunning)
            {
                // Outside tests the endpoint is never created, and OnToolStripMenuItemNewClick
                // then passes false for test mode.
                return;
            }

            // Init the endpoint
            mTestEndpoint = new SensorConfigDialogEndpoint("SensorConfigDialog", this)
                                {
                                    AddPsi5Channel
                                        =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.OnToolStripButtonAddChannelClick(
                                            this.mToolStripButtonAddPsi5,
                                            null),
                                    AddSentChannel
                                        =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.OnToolStripButtonAddChannelClick(
                                            this.mToolStripButtonAddSent,
                                            null),
                                    AddSpiChannel
                                        =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.OnToolStripButtonAddChannelClick(
                                            this.mToolStripButtonAddSpi,
                                            null),
                                    DeleteSelectedItem
                                        =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.mNavTreeList.DeleteSelectedItems(),
                                    SelectItemByName = this.SelectNavigationItemByName,
                                    ClearConfig
                                        =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.OnToolStripMenuItemNewClick(this, null),
                                    ImportConfig =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        (fileName) => this.mController.ImportConfigFromFile(fileName),
                                    ExportConfig =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        (
                                        fileName) =>
                                        this.mController.ExportConfigItemToXml(null, fileName),
                                    OK =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.OnBtnOkClick(this, null),
                                    Cancel =
                                        // ReSharper disable once ImplicitlyCapturedClosure
                                        () => this.OnBtnCancelClick(this, null)
                                };
        }

        /// <summary>
        /// Created in the full constructor with this form as its view; the designer-only
        /// constructor leaves it null, so no handler that uses it can run on a form built that way.
        /// </summary>
        private readonly SensorConfigDialogController mController;

        /// <summary>
        /// This bool is for one-time configuration of all settings which is only done when the UI is initially launched
        /// </summary>
        private readonly bool mIsInitPhase;

        /// <summary>
        /// Set by the controller through SetLicenseLevel and applied to each newly created settings
        /// page in ShowConfigurationPage.
        /// </summary>
        private LicenseLevels mCurrentLicense;

        /// <summary>
        /// Null when no settings page is shown, for example after ShowConfigurationPage(null) or
        /// while the welcome page is hosted.
        /// </summary>
        private SettingsPageBase mCurrentPage;

        // UI persistency
        private static int _persistedSplitterPosition = 0;

        /// <summary>
        /// Shared between the import and export choosers, and updated only when the user confirms a
        /// file, so a cancelled dialog keeps the previous folder.
        /// </summary>
        private string mLastDirectory = null;

        /// <summary>
        /// This ctor is ONLY here to allow the designer to open the designer. It should not be used for anything else.
        /// </summary>
        public SensorConfigDialog()
        {
            // Builds only the controls; no controller, data source or event wiring is set up here.
            this.InitializeComponent();
        }

        #region ctor

        /// <summary>
        /// The order matters: controls must exist before the controller is created with this view,
        /// and the tree must have its data source and navigator service before the controller is
        /// told the view is ready.
        /// </summary>
        public SensorConfigDialog(ISensorService sensorService, IHelpPresenter helpPresenter)
        {
            // Marks the constructor as running so that ShowConfigurationPage skips suspending and
            // resuming drawing for any page the controller shows during initialization.
            mIsInitPhase = true;
            this.InitializeComponent();

            mController = new SensorConfigDialogController(this, sensorService, helpPresenter);

            this.mMainToolStrip.Renderer = new CustomToolStripProfessionalRenderer();
            
            // Must run before NavigatorService is assigned and before the controller fills the
            // tree in HandleViewInitialized.
            this.mNavTreeList.HookUpDataSource();

            // Use controller as controller for NavigationView
            this.mNavTreeList.NavigatorService = this.mController;

            // Register to all important events
            this.mNavTreeList.SelectedItemsChanged += OnNavTreeListSelectionChanged;

            // Notify controller about view initialization completion
            this.mController.HandleViewInitialized();
            // Each add-channel menu item is shown only if the license manager reports that bus
            // type as available; the handler itself does not check the license again.
            this.mToolStripButtonAddSent.Visible = LicenseManager.Instance.IsSentAvailable;
            this.mToolStripButtonAddPsi5.Visible = LicenseManager.Instance.IsPsi5Available;
            this.mToolStripButtonAddI2c.Visible = LicenseManager.Instance.IsI2CAvailable;
            this.mToolStripButtonAddLvds.Visible = LicenseManager.Instance.IsLvdsAvailable;
            this.mToolStripButtonAddRs485.Visible = LicenseManager.Instance.IsRs485Available;
            this.mToolStripButtonAddSpi.Visible = LicenseManager.Instance.IsSpiAvailable;
            this.mToolStripButtonAddUart.Visible = LicenseManager.Instance.IsUartAvailable;
            // From here on, page switches suspend and resume drawing around the exchange.
            mIsInitPhase = false;
        }

        #endregion ctor

        /// <summary>
        /// Binding the endpoint on Shown rather than in the constructor means tests can only drive
        /// the form once it is on screen.
        /// </summary>
        private void SensorConfigDialog_Shown(object sender, EventArgs e)
        {
            // Initialize the endpoint for automated tests
            this.InitEndpoint();
        }

        #region ISensorConfigView

        public void SetLicenseLevel(LicenseLevels license)
        {
            this.mCurrentLicense = license;
        }

        public void SetNavigationNodeExpansionState(ConfigItem item, bool expanded)
        {
            this.mNavTreeList.SetNodeExpanded(item, expanded);
        }

        /// <summary>
        /// Runs the preset selector modally; nothing changes if the user does not confirm with OK.
        /// </summary>
        public void ShowChannelPresetSelectionDialog(bool clearConfigBeforeAdd)
        {
            if (this.mCurrentPage != null)
        {
                this.mCurrentPage.SuspendTooltips();
            }

            var selector = new ChannelPresetSelector(this.mController);
            if (selector.ShowDialog() == DialogResult.OK)
        {
                if (clearConfigBeforeAdd)
            {
                    // The configuration is cleared only after the user has picked a preset, so
                    // cancelling the selector leaves the existing configuration untouched.
                    this.mController.ClearConfig();
                }

                this.mController.AddChannelFromPreset(selector.SelectedPreset);
            }

            if (this.mCurrentPage != null)
        {
                this.mCurrentPage.ResumeTooltips();
            }
        }

        /// <summary>
        /// Replaces the hosted page: the old page is disposed, a new one is built for configItem by
        /// the factory, restricted by the current license, and handed to the border panel; null
        /// shows an empty area.
        /// </summary>
        public void ShowConfigurationPage(ConfigItem configItem)
        {
            if (!this.mIsInitPhase)
            {
                GuiUtils.SuspendDrawing(this);
      }
            if (this.mCurrentPage != null)
      {
                // The old page is disposed before the new one is created, so it must not be used
                // again; mCurrentPage is reassigned right after.
                this.mCurrentPage.Dispose();
            }

            if (configItem != null)
      {
                this.mCurrentPage = SettingsPageFactory.CreateSettingsPageForConfigItem(configItem, this.mController);
                // Restrictions are applied at creation only; a later SetLicenseLevel call does not
                // change a page that is already shown.
                this.mCurrentPage.ApplyLicenseRestrictions(this.mCurrentLicense);
            }
            else
            {
                this.mCurrentPage = null;
            }

            // Passing null here removes the hosted control without a replacement.
            this.mBorderPanel.ExchangeHostedControl(this.mCurrentPage);
            if (!this.mIsInitPhase)
            {
                GuiUtils.ResumeDrawing(this);
      }
        }

        public void ShowWelcomePage()
        {
            // The welcome page is not stored in mCurrentPage, so tooltip suspension and F1 help
            // behave as if no page were shown, and help falls back to the welcome help page.
            var welcomePage = new WelcomePage(this.mController) { Dock = DockStyle.Fill };
            this.mBorderPanel.ExchangeHostedControl(welcomePage);
        }

        public void RefreshCurrentSettingsPage()
        {
            if (this.mCurrentPage != null)
        {
                this.mCurrentPage.RefreshGuiSettings();
            }
        }

        /// <summary>
        /// Rebuilds all tree nodes from the controller's current configuration; keepSelection is
        /// passed through so the tree can restore the previous selection.
        /// </summary>
        public void RecreateNavigationTree(bool keepSelection)
        {
            this.mNavTreeList.RecreateNodesFromConfig(
                this.mController.Configuration,
                keepSelection);
        }

        /// <summary>
        /// Returns true only when the dialog closed with OK; if the user picked an issue, its
        /// affected item is selected and expanded in the tree whatever the result.
        /// </summary>
        public bool ShowValidationIssueDialog(List<ValidationIssue> issues)
        {
            if (this.mCurrentPage != null)
        {
                this.mCurrentPage.SuspendTooltips();
            }

            var dialog = new ValidationIssueDialog(issues, this.mController);
            var result = dialog.ShowDialog(this);

            if (this.mCurrentPage != null)
        {
                this.mCurrentPage.ResumeTooltips();
            }

            if (dialog.SelectedIssue != null)
      {
                // Selecting the item normally raises SelectedItemsChanged, which reaches the
                // controller through OnNavTreeListSelectionChanged.
                this.mNavTreeList.SelectItem(dialog.SelectedIssue.AffectedItem, true);
            }

            return result == DialogResult.OK;
        }

        public void ExpandNavigationTree()
        {
            this.mNavTreeList.ExpandAll();
        }

        public void SelectNavigationItem(ConfigItem item, bool expand)
        {
            this.mNavTreeList.SelectItem(item, expand);
        }

        public void ShowError(string msg)
        {
            MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInfo(string msg)
        {
            MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Switches the form from an embedded dialog to a standalone window: the OK, Apply, Cancel
        /// and Help buttons and the hardware toolbar button are hidden, and the toolbar help button
        /// and validate entry are shown instead.
        /// </summary>
        public void EnableStandAloneMode()
        {
            this.mBtnOk.Visible = false;
            this.mBtnApply.Visible = false;
            this.mBtnCancel.Visible = false;
            this.mBtnHelp.Visible = false;
            this.mToolStripButtonHw.Visible = false;
            this.mToolStripButtonHelp.Visible = true;
            this.toolStripSeparator1.Visible = true;
            this.mToolStripMenuItemValidate.Visible = true;

            this.MinimizeBox = true;
            this.ShowInTaskbar = true;
            // Grows the split container by 20 pixels into the space the hidden buttons leave free,
            // for example from 400 to 420 pixels high.
            this.mSplitContainer.Size = new System.Drawing.Size(
                this.mSplitContainer.Size.Width,
                this.mSplitContainer.Size.Height + 20);

            // The window title ends with this assembly's full version string, which is four
            // dot-separated numbers.
            var version = typeof(SensorConfigDialog).Assembly.GetName().Version.ToString();
            this.Text = "Northwind Sensor Configuration Editor " + version;
        }

        protected override void PersistUiSettings()
        {
            // The field is static, so the splitter position is shared by every instance of this
            // dialog for the rest of the process.
            _persistedSplitterPosition = mSplitContainer.SplitterDistance;
        }

        protected override void RestoreUiSettings()
        {
            // A value of 0 means nothing has been persisted yet, so the designer's splitter
            // distance is kept.
            if (_persistedSplitterPosition > 0)
            {
                mSplitContainer.SplitterDistance = _persistedSplitterPosition;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Adds one extended window style bit to the base parameters; WinForms reads this
                // property whenever it creates the window handle.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }


        /// <summary>
        /// Returns the chosen path, or an empty string if the user cancels, so callers must test
        /// for empty before exporting.
        /// </summary>
        public string ShowXmlExportFileChooser(string suggestedFileName)
        {
            string fileName = String.Empty;

            if (!String.IsNullOrEmpty(this.mLastDirectory))
            {
                this.mDlgXmlExport.InitialDirectory = this.mLastDirectory;
            }

            if (!string.IsNullOrEmpty(suggestedFileName))
            {
                // Appends the dialog's default extension; with the designer's "sensor" extension,
                // a suggestion of "Channel1" becomes "Channel1.sensor".
                this.mDlgXmlExport.FileName = suggestedFileName + "." + this.mDlgXmlExport.DefaultExt;
            }

            // Resets the file type filter to the first entry each time, whatever the user picked
            // last time.
            this.mDlgXmlExport.FilterIndex = 1;

            if (this.mCurrentPage != null)
      {
                this.mCurrentPage.SuspendTooltips();
            }

            if (this.mDlgXmlExport.ShowDialog(this) == DialogResult.OK)
            {
                // Remembers the folder of the chosen file so the next import or export dialog
                // opens there.
                this.mLastDirectory = Path.GetDirectoryName(this.mDlgXmlExport.FileName);
                fileName = this.mDlgXmlExport.FileName;
            }

            if (this.mCurrentPage != null)
            {
                this.mCurrentPage.ResumeTooltips();
            }

            return fileName;
        }

        /// <summary>
        /// Works like the export chooser: returns an empty string on cancel and remembers the
        /// folder only on confirm.
        /// </summary>
        public string ShowXmlImportFileChooser()
        {
            if (this.mCurrentPage != null)
      {
                this.mCurrentPage.SuspendTooltips();
            }

            string fileName = string.Empty;

            if (!String.IsNullOrEmpty(this.mLastDirectory))
            {
                this.mDlgXmlImport.InitialDirectory = this.mLastDirectory;
            }

            this.mDlgXmlImport.FilterIndex = 1;

            if (this.mDlgXmlImport.ShowDialog(this) == DialogResult.OK)
            {
                this.mLastDirectory = Path.GetDirectoryName(this.mDlgXmlImport.FileName);
                fileName = this.mDlgXmlImport.FileName;
            }

            if (this.mCurrentPage != null)
            {
                this.mCurrentPage.ResumeTooltips();
            }

            return fileName;
        }

        /// <summary>
        /// Returns the dialog's SelectedItem without checking how the dialog was closed, so callers
        /// must handle a null result.
        /// </summary>
        public ConfigItem ShowXmlImportDialog(List<ConfigItem> availableItems)
        {
            if (this.mCurrentPage != null)
            {
                this.mCurrentPage.SuspendTooltips();
            }

            var trd = new XmlImportDialog(availableItems, this.mController);
            trd.ShowDialog(this);

            if (this.mCurrentPage != null)
            {
                this.mCurrentPage.ResumeTooltips();
            }

            return trd.SelectedItem;
        }

        /// <summary>
        /// Both question helpers return true only for Yes; closing the box counts as No.
        /// </summary>
        public bool AskUserWithWarning(string question)
        {
            return MessageBox.Show(
                question,
                this.Text,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public bool AskUser(string question)
        {
            return MessageBox.Show(
                question,
                this.Text,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// The returned DialogResult is whatever the clicked entry in buttons maps to.
        /// </summary>
        public DialogResult ShowCustomMessageBox(string message, MessageBoxIcon icon, List<Tuple<string, DialogResult>> buttons)
        {
            if (this.mCurrentPage != null)
            {
                this.mCurrentPage.SuspendTooltips();
            }

            var customMessageBox = new CustomMessageBox();
            customMessageBox.SetMessage(message);
            customMessageBox.SetIcon(MessageBoxIcon.Warning);
            customMessageBox.SetButtons(buttons);

            var result = customMessageBox.ShowDialog(this);

            if (this.mCurrentPage != null)
      {
                this.mCurrentPage.ResumeTooltips();
            }

            return result;
        }

        /// <summary>
        /// With several nodes selected, the last item in the tree's selection list wins; with none
        /// it returns null.
        /// </summary>
        public ConfigItem GetSelectedConfigItem()
        {
            var items = this.mNavTreeList.GetSelectedConfigItems();
            return items.LastOrDefault();
        }

        public void SelectNavigationItemByName(string fullyQualifiedName)
        {
            this.mNavTreeList.SelectNavigationItemByName(fullyQualifiedName);
        }

        public string GetNavigationItemName(ConfigItem item)
        {
            return this.mNavTreeList.GetFullyQualifiedNodeName(item);
        }

        #endregion ISensorConfigView

        #region Event Handlers

        private void OnAddChannelFromPresetToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.mController.AddChannelFromPresetRequested();
        }

        private void OnBtnApplyClick(object sender, EventArgs e)
        {
            this.mController.ApplyConfiguration();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnBtnHelpClick(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        /// <summary>
        /// Focus is moved to the OK button before applying; the dialog closes only if
        /// ApplyConfiguration reports success, so a failed apply keeps it open.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            mBtnOk.Focus();
            if (this.mController.ApplyConfiguration())
      {
                this.Close();
            }
        }

        private void OnDisableAllChannelsToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.mController.DisableAllChannels();
        }

        /// <summary>
        /// Imports every dropped file whose lowercased name ends in "xml" or "sensor", one at a
        /// time in drop order; for example "Setup.XML" qualifies and "notes.txt" is skipped.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            var droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
            var xmlFiles =
                droppedFiles.Where(droppedFile => droppedFile.ToLower().EndsWith("xml") || droppedFile.ToLower().EndsWith("sensor"))
                            .ToList();
            if (!xmlFiles.Any())
      {
                // Nothing happens when no dropped file matches.
                return;
            }

            foreach (var xmlFile in xmlFiles)
            {
                mController.ImportConfigFromFile(xmlFile);
            }
        }

        /// <summary>
        /// Only file drops get the Copy effect; anything else keeps the default effect, so it
        /// cannot be dropped and OnDragDrop is not raised for it.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Runs for every close path, including OK, Cancel, the window's close box and the test
        /// endpoint.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            mController.HandleDialogClosing();
        }

        /// <summary>
        /// KeyPreview is set on the form, so F1 reaches this handler even while a child control has
        /// focus.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.ShowHelp();
            }
        }

        /// <summary>
        /// The toolbar help button always opens the sensor dialog help page, whereas F1 and the
        /// Help button open the current page's help.
        /// </summary>
        private void OnMToolStripButtonHelpClick(object sender, EventArgs e)
        {
            mController.ShowHelpPage(
                HelpPages.SensorDialog);
        }

        private void OnMToolStripMenuItemValidateClick(object sender, EventArgs e)
        {
            mController.ValidateConfiguration();
        }

        /// <summary>
        /// Passes the selected nodes to the controller as their config items, in the same order as
        /// the tree reports them.
        /// </summary>
        private void OnNavTreeListSelectionChanged(List<TreeListItem> selectedItems)
        {
            mController.HandleSelectionChanged(selectedItems.Select(item => item.ConfigItem).ToList());
        }


        private void OnNewFromTemplateToolStripMenuItemClick(object sender, EventArgs e)
        {
            mController.RequestNewConfiguration(true, false);
        }

        /// <summary>
        /// Only the full simulation-mode combo box is wired to this handler in InitializeComponent.
        /// </summary>
        private void OnSimulationModeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            // Post the edit value to the backing config item and show the changed value in the editor container
            mNavTreeList.PostEditor();
        }

        /// <summary>
        /// The clicked menu item is identified by reference; a sender that matches none of the
        /// seven add items adds nothing. The test endpoint calls this handler directly, so it does
        /// not depend on the item being visible.
        /// </summary>
        private void OnToolStripButtonAddChannelClick(object sender, EventArgs e)
        {
            if (sender == this.mToolStripButtonAddPsi5)
            {
                mController.AddChannel(SensorTypes.Psi5);
            }
            else if (sender == this.mToolStripButtonAddSent)
            {
                mController.AddChannel(SensorTypes.Sent);
            }
            else if (sender == this.mToolStripButtonAddUart)
            {
                mController.AddChannel(SensorTypes.Uart);
            }
            else if (sender == this.mToolStripButtonAddSpi)
            {
                mController.AddChannel(SensorTypes.Spi);
            }
            else if (sender == this.mToolStripButtonAddI2c)
            {
                mController.AddChannel(SensorTypes.I2C);
            }
            else if (sender == this.mToolStripButtonAddLvds)
            {
                mController.AddChannel(SensorTypes.Lvds);
            }
            else if (sender == this.mToolStripButtonAddRs485)
            {
                mController.AddChannel(SensorTypes.Rs485);
            }
        }

        private void OnToolStripButtonHwClick(object sender, EventArgs e)
        {
            // The toolbar hardware button always requests the hardware dialog for the VT interface
            // type.
            this.mController.ShowHardwareConfigDialog(HardwareInterfaceTypes.VT);
        }

        private void OnToolStripMenuItemExportClick(object sender, EventArgs e)
        {
            // Passing null leaves the choice of what to export to the controller.
            this.mController.HandleXmlExportRequest(null);
        }

        private void OnToolStripMenuItemImportClick(object sender, EventArgs e)
        {
            this.mController.RequestImportConfigFromFile();
        }

        private void OnToolStripMenuItemNewClick(object sender, System.EventArgs e)
        {
            // Test mode is passed as true only when the endpoint exists and reports test mode; in
            // normal runs it is always false.
            this.mController.RequestNewConfiguration(false, mTestEndpoint != null && this.mTestEndpoint.IsTestMode);
        }

        private void ShowHelp()
        {
            // Falls back to the welcome help page when no settings page is hosted.
            this.mController.ShowHelpPage(((this.mCurrentPage != null) ? this.mCurrentPage.HelpPage : HelpPages.Welcome));
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the image collections created with it in InitializeComponent, and Dispose releases
        /// them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button mBtnHelp;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.Button mBtnApply;
        private BorderPanel mBorderPanel;
        private System.Windows.Forms.ToolStrip mMainToolStrip;
        private System.Windows.Forms.SplitContainer mSplitContainer;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonConfig;
        private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemImport;
        private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemExport;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonChannels;
        /// <summary>
        /// Supplies the tree's state images, keyed in InitializeComponent by node kind from index 0
        /// to 10.
        /// </summary>
        private DevExpress.Utils.ImageCollection TreeNodeImages;
        private DevExpress.Utils.ImageCollection SimulationModeImages;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddPsi5;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddSent;
        private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private NavigationTree mNavTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMode;
        /// <summary>
        /// Assigned as the editor of the Mode column; the restricted variant is only registered
        /// with the tree and offers two entries instead of three.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SimulationModeComboBoxFull;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddRs485;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddUart;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddSpi;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddI2c;
        private Vector.Common.Forms.VectorOpenFileDialog mDlgXmlImport;
        private Vector.Common.Forms.VectorSaveFileDialog mDlgXmlExport;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonAddLvds;
        private System.Windows.Forms.ToolStripMenuItem addChannelFromPresetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mToolStripButtonHw;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SimulationModeComboBoxRestricted;
        private System.Windows.Forms.ToolStripMenuItem mNewFromTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem disableAllChannelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton mToolStripButtonHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemValidate;

        /// <summary>
        /// Releases the component container only on explicit disposal, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then wires layout and events. The Name column binds DisplayName,
        /// the Mode column binds ModeAsInt through the full combo box, the tree allows multi-select
        /// and dragging of several nodes, Enter and Esc map to the OK and Cancel buttons, and the
        /// export dialog defaults to the "sensor" extension. Layout is suspended while the controls
        /// are set up and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorConfigDialog));
            this.mSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mNavTreeList = new NavigationTree();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colMode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.SimulationModeComboBoxFull = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.SimulationModeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.SimulationModeComboBoxRestricted = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.TreeNodeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.mBorderPanel = new BorderPanel();
            this.mBtnHelp = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnApply = new System.Windows.Forms.Button();
            this.mMainToolStrip = new System.Windows.Forms.ToolStrip();
            this.mToolStripButtonConfig = new System.Windows.Forms.ToolStripDropDownButton();
            this.mToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewFromTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripMenuItemValidate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripMenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonChannels = new System.Windows.Forms.ToolStripDropDownButton();
            this.mToolStripButtonAddPsi5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonAddSent = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonAddI2c = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonAddSpi = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonAddUart = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonAddLvds = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonAddRs485 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addChannelFromPresetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.disableAllChannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonHw = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.mDlgXmlImport = new Vector.Common.Forms.VectorOpenFileDialog();
            this.mDlgXmlExport = new Vector.Common.Forms.VectorSaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
            this.mSplitContainer.Panel1.SuspendLayout();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNavTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimulationModeComboBoxFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimulationModeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimulationModeComboBoxRestricted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeNodeImages)).BeginInit();
            this.mMainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainer
            // 
            resources.ApplyResources(this.mSplitContainer, "mSplitContainer");
            this.mSplitContainer.Name = "mSplitContainer";
            // 
            // mSplitContainer.Panel1
            // 
            this.mSplitContainer.Panel1.Controls.Add(this.mNavTreeList);
            // 
            // mSplitContainer.Panel2
            // 
            this.mSplitContainer.Panel2.Controls.Add(this.mBorderPanel);
            // 
            // mNavTreeList
            // 
            this.mNavTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colMode});
            resources.ApplyResources(this.mNavTreeList, "mNavTreeList");
            this.mNavTreeList.Name = "mNavTreeList";
            this.mNavTreeList.NavigatorService = null;
            this.mNavTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mNavTreeList.OptionsBehavior.ImmediateEditor = false;
            this.mNavTreeList.OptionsBehavior.PopulateServiceColumns = true;
            this.mNavTreeList.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.mNavTreeList.OptionsCustomization.AllowBandMoving = false;
            this.mNavTreeList.OptionsCustomization.AllowColumnMoving = false;
            this.mNavTreeList.OptionsCustomization.AllowFilter = false;
            this.mNavTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.mNavTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this.mNavTreeList.OptionsDragAndDrop.ExpandNodeOnDrag = false;
            this.mNavTreeList.OptionsMenu.EnableColumnMenu = false;
            this.mNavTreeList.OptionsMenu.EnableFooterMenu = false;
            this.mNavTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.mNavTreeList.OptionsNavigation.AutoMoveRowFocus = true;
            this.mNavTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mNavTreeList.OptionsSelection.MultiSelect = true;
            this.mNavTreeList.OptionsView.ShowHorzLines = false;
            this.mNavTreeList.OptionsView.ShowIndicator = false;
            this.mNavTreeList.OptionsView.ShowVertLines = false;
            this.mNavTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SimulationModeComboBoxFull,
            this.SimulationModeComboBoxRestricted});
            this.mNavTreeList.StateImageList = this.TreeNodeImages;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "DisplayName";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowSort = false;
            // 
            // colMode
            // 
            resources.ApplyResources(this.colMode, "colMode");
            this.colMode.ColumnEdit = this.SimulationModeComboBoxFull;
            this.colMode.FieldName = "ModeAsInt";
            this.colMode.Name = "colMode";
            this.colMode.OptionsColumn.AllowSort = false;
            // 
            // SimulationModeComboBoxFull
            // 
            resources.ApplyResources(this.SimulationModeComboBoxFull, "SimulationModeComboBoxFull");
            this.SimulationModeComboBoxFull.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SimulationModeComboBoxFull.Buttons"))))});
            this.SimulationModeComboBoxFull.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("SimulationModeComboBoxFull.Items"), resources.GetObject("SimulationModeComboBoxFull.Items1"), ((int)(resources.GetObject("SimulationModeComboBoxFull.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("SimulationModeComboBoxFull.Items3"), resources.GetObject("SimulationModeComboBoxFull.Items4"), ((int)(resources.GetObject("SimulationModeComboBoxFull.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("SimulationModeComboBoxFull.Items6"), resources.GetObject("SimulationModeComboBoxFull.Items7"), ((int)(resources.GetObject("SimulationModeComboBoxFull.Items8"))))});
            this.SimulationModeComboBoxFull.Name = "SimulationModeComboBoxFull";
            this.SimulationModeComboBoxFull.SmallImages = this.SimulationModeImages;
            this.SimulationModeComboBoxFull.EditValueChanged += new System.EventHandler(this.OnSimulationModeComboBoxEditValueChanged);
            // 
            // SimulationModeImages
            // 
            this.SimulationModeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("SimulationModeImages.ImageStream")));
            this.SimulationModeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOnline, "modeOnline", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 0);
            this.SimulationModeImages.Images.SetKeyName(0, "modeOnline");
            this.SimulationModeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline, "modeOffline", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 1);
            this.SimulationModeImages.Images.SetKeyName(1, "modeOffline");
            this.SimulationModeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeDisabled, "modeDisabled", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 2);
            this.SimulationModeImages.Images.SetKeyName(2, "modeDisabled");
            // 
            // SimulationModeComboBoxRestricted
            // 
            resources.ApplyResources(this.SimulationModeComboBoxRestricted, "SimulationModeComboBoxRestricted");
            this.SimulationModeComboBoxRestricted.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SimulationModeComboBoxRestricted.Buttons"))))});
            this.SimulationModeComboBoxRestricted.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("SimulationModeComboBoxRestricted.Items"), resources.GetObject("SimulationModeComboBoxRestricted.Items1"), ((int)(resources.GetObject("SimulationModeComboBoxRestricted.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("SimulationModeComboBoxRestricted.Items3"), resources.GetObject("SimulationModeComboBoxRestricted.Items4"), ((int)(resources.GetObject("SimulationModeComboBoxRestricted.Items5"))))});
            this.SimulationModeComboBoxRestricted.Name = "SimulationModeComboBoxRestricted";
            this.SimulationModeComboBoxRestricted.SmallImages = this.SimulationModeImages;
            // 
            // TreeNodeImages
            // 
            this.TreeNodeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("TreeNodeImages.ImageStream")));
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Network, "Network", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 0);
            this.TreeNodeImages.Images.SetKeyName(0, "Network");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Channel, "Channel", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 1);
            this.TreeNodeImages.Images.SetKeyName(1, "Channel");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Ecu, "Ecu", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 2);
            this.TreeNodeImages.Images.SetKeyName(2, "Ecu");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Sensor, "Sensor", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 3);
            this.TreeNodeImages.Images.SetKeyName(3, "Sensor");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.TimeSlot, "TimeSlot", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 4);
            this.TreeNodeImages.Images.SetKeyName(4, "TimeSlot");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Signal, "Signal", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 5);
            this.TreeNodeImages.Images.SetKeyName(5, "Signal");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.SlowSignal, "SlowSignal", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 6);
            this.TreeNodeImages.Images.SetKeyName(6, "SlowSignal");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Frame, "Frame", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 7);
            this.TreeNodeImages.Images.SetKeyName(7, "Frame");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.SignalGroup, "SignalGroup", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 8);
            this.TreeNodeImages.Images.SetKeyName(8, "SignalGroup");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.ArrowLeft, "ArrowLeft", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 9);
            this.TreeNodeImages.Images.SetKeyName(9, "ArrowLeft");
            this.TreeNodeImages.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.ArrowRight, "ArrowRight", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 10);
            this.TreeNodeImages.Images.SetKeyName(10, "ArrowRight");
            // 
            // mBorderPanel
            // 
            resources.ApplyResources(this.mBorderPanel, "mBorderPanel");
            this.mBorderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mBorderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(135)))), ((int)(((byte)(144)))));
            this.mBorderPanel.Name = "mBorderPanel";
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.UseVisualStyleBackColor = true;
            this.mBtnHelp.Click += new System.EventHandler(this.OnBtnHelpClick);
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            this.mBtnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // mBtnApply
            // 
            resources.ApplyResources(this.mBtnApply, "mBtnApply");
            this.mBtnApply.Name = "mBtnApply";
            this.mBtnApply.UseVisualStyleBackColor = true;
            this.mBtnApply.Click += new System.EventHandler(this.OnBtnApplyClick);
            // 
            // mMainToolStrip
            // 
            this.mMainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonConfig,
            this.mToolStripButtonChannels,
            this.mToolStripButtonHw,
            this.mToolStripButtonHelp});
            resources.ApplyResources(this.mMainToolStrip, "mMainToolStrip");
            this.mMainToolStrip.Name = "mMainToolStrip";
            // 
            // mToolStripButtonConfig
            // 
            this.mToolStripButtonConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mToolStripButtonConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripMenuItemNew,
            this.mNewFromTemplateToolStripMenuItem,
            this.toolStripSeparator4,
            this.mToolStripMenuItemValidate,
            this.toolStripSeparator1,
            this.mToolStripMenuItemImport,
            this.mToolStripMenuItemExport});
            resources.ApplyResources(this.mToolStripButtonConfig, "mToolStripButtonConfig");
            this.mToolStripButtonConfig.Name = "mToolStripButtonConfig";
            // 
            // mToolStripMenuItemNew
            // 
            this.mToolStripMenuItemNew.Name = "mToolStripMenuItemNew";
            resources.ApplyResources(this.mToolStripMenuItemNew, "mToolStripMenuItemNew");
            this.mToolStripMenuItemNew.Click += new System.EventHandler(this.OnToolStripMenuItemNewClick);
            // 
            // mNewFromTemplateToolStripMenuItem
            // 
            this.mNewFromTemplateToolStripMenuItem.Name = "mNewFromTemplateToolStripMenuItem";
            resources.ApplyResources(this.mNewFromTemplateToolStripMenuItem, "mNewFromTemplateToolStripMenuItem");
            this.mNewFromTemplateToolStripMenuItem.Click += new System.EventHandler(this.OnNewFromTemplateToolStripMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mToolStripMenuItemValidate
            // 
            this.mToolStripMenuItemValidate.Name = "mToolStripMenuItemValidate";
            resources.ApplyResources(this.mToolStripMenuItemValidate, "mToolStripMenuItemValidate");
            this.mToolStripMenuItemValidate.Click += new System.EventHandler(this.OnMToolStripMenuItemValidateClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mToolStripMenuItemImport
            // 
            this.mToolStripMenuItemImport.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.Import;
            this.mToolStripMenuItemImport.Name = "mToolStripMenuItemImport";
            resources.ApplyResources(this.mToolStripMenuItemImport, "mToolStripMenuItemImport");
            this.mToolStripMenuItemImport.Click += new System.EventHandler(this.OnToolStripMenuItemImportClick);
            // 
            // mToolStripMenuItemExport
            // 
            this.mToolStripMenuItemExport.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.Export;
            this.mToolStripMenuItemExport.Name = "mToolStripMenuItemExport";
            resources.ApplyResources(this.mToolStripMenuItemExport, "mToolStripMenuItemExport");
            this.mToolStripMenuItemExport.Click += new System.EventHandler(this.OnToolStripMenuItemExportClick);
            // 
            // mToolStripButtonChannels
            // 
            this.mToolStripButtonChannels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mToolStripButtonChannels.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonAddPsi5,
            this.mToolStripButtonAddSent,
            this.mToolStripButtonAddI2c,
            this.mToolStripButtonAddSpi,
            this.mToolStripButtonAddUart,
            this.mToolStripButtonAddLvds,
            this.mToolStripButtonAddRs485,
            this.toolStripSeparator2,
            this.addChannelFromPresetToolStripMenuItem,
            this.toolStripSeparator3,
            this.disableAllChannelsToolStripMenuItem});
            resources.ApplyResources(this.mToolStripButtonChannels, "mToolStripButtonChannels");
            this.mToolStripButtonChannels.Name = "mToolStripButtonChannels";
            // 
            // mToolStripButtonAddPsi5
            // 
            this.mToolStripButtonAddPsi5.Name = "mToolStripButtonAddPsi5";
            resources.ApplyResources(this.mToolStripButtonAddPsi5, "mToolStripButtonAddPsi5");
            this.mToolStripButtonAddPsi5.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // mToolStripButtonAddSent
            // 
            this.mToolStripButtonAddSent.Name = "mToolStripButtonAddSent";
            resources.ApplyResources(this.mToolStripButtonAddSent, "mToolStripButtonAddSent");
            this.mToolStripButtonAddSent.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // mToolStripButtonAddI2c
            // 
            this.mToolStripButtonAddI2c.Name = "mToolStripButtonAddI2c";
            resources.ApplyResources(this.mToolStripButtonAddI2c, "mToolStripButtonAddI2c");
            this.mToolStripButtonAddI2c.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // mToolStripButtonAddSpi
            // 
            this.mToolStripButtonAddSpi.Name = "mToolStripButtonAddSpi";
            resources.ApplyResources(this.mToolStripButtonAddSpi, "mToolStripButtonAddSpi");
            this.mToolStripButtonAddSpi.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // mToolStripButtonAddUart
            // 
            this.mToolStripButtonAddUart.Name = "mToolStripButtonAddUart";
            resources.ApplyResources(this.mToolStripButtonAddUart, "mToolStripButtonAddUart");
            this.mToolStripButtonAddUart.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // mToolStripButtonAddLvds
            // 
            this.mToolStripButtonAddLvds.Name = "mToolStripButtonAddLvds";
            resources.ApplyResources(this.mToolStripButtonAddLvds, "mToolStripButtonAddLvds");
            this.mToolStripButtonAddLvds.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // mToolStripButtonAddRs485
            // 
            this.mToolStripButtonAddRs485.Name = "mToolStripButtonAddRs485";
            resources.ApplyResources(this.mToolStripButtonAddRs485, "mToolStripButtonAddRs485");
            this.mToolStripButtonAddRs485.Click += new System.EventHandler(this.OnToolStripButtonAddChannelClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // addChannelFromPresetToolStripMenuItem
            // 
            this.addChannelFromPresetToolStripMenuItem.Name = "addChannelFromPresetToolStripMenuItem";
            resources.ApplyResources(this.addChannelFromPresetToolStripMenuItem, "addChannelFromPresetToolStripMenuItem");
            this.addChannelFromPresetToolStripMenuItem.Click += new System.EventHandler(this.OnAddChannelFromPresetToolStripMenuItemClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // disableAllChannelsToolStripMenuItem
            // 
            this.disableAllChannelsToolStripMenuItem.Name = "disableAllChannelsToolStripMenuItem";
            resources.ApplyResources(this.disableAllChannelsToolStripMenuItem, "disableAllChannelsToolStripMenuItem");
            this.disableAllChannelsToolStripMenuItem.Click += new System.EventHandler(this.OnDisableAllChannelsToolStripMenuItemClick);
            // 
            // mToolStripButtonHw
            // 
            this.mToolStripButtonHw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.mToolStripButtonHw, "mToolStripButtonHw");
            this.mToolStripButtonHw.Name = "mToolStripButtonHw";
            this.mToolStripButtonHw.Click += new System.EventHandler(this.OnToolStripButtonHwClick);
            // 
            // mToolStripButtonHelp
            // 
            this.mToolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.mToolStripButtonHelp, "mToolStripButtonHelp");
            this.mToolStripButtonHelp.Name = "mToolStripButtonHelp";
            this.mToolStripButtonHelp.Click += new System.EventHandler(this.OnMToolStripButtonHelpClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // mDlgXmlImport
            // 
            this.mDlgXmlImport.CheckFileExists = true;
            this.mDlgXmlImport.DefaultExt = null;
            this.mDlgXmlImport.FileName = "";
            resources.ApplyResources(this.mDlgXmlImport, "mDlgXmlImport");
            this.mDlgXmlImport.InitialDirectory = null;
            // 
            // mDlgXmlExport
            // 
            this.mDlgXmlExport.DefaultExt = "sensor";
            this.mDlgXmlExport.FileName = "SensorConfiguration.sensor";
            resources.ApplyResources(this.mDlgXmlExport, "mDlgXmlExport");
            this.mDlgXmlExport.InitialDirectory = null;
            // 
            // SensorConfigDialog
            // 
            this.AcceptButton = this.mBtnOk;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mSplitContainer);
            this.Controls.Add(this.mMainToolStrip);
            this.Controls.Add(this.mBtnHelp);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mBtnApply);
            this.Icon = global::ZenraRo.SensorConfigurator.Resources.Images.Images.SensorIcon;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "SensorConfigDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.SensorConfigDialog_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.mSplitContainer.Panel1.ResumeLayout(false);
            this.mSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
            this.mSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNavTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimulationModeComboBoxFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimulationModeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimulationModeComboBoxRestricted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeNodeImages)).EndInit();
            this.mMainToolStrip.ResumeLayout(false);
            this.mMainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
