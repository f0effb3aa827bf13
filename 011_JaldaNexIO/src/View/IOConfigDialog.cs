/*
 * Shows and edits a working copy of the IO service's device configuration in a dialog. A
 * navigation tree on the left lists the devices, and the tab pages on the right are rebuilt by a
 * settings-page factory for whichever device is selected. The Load handler clones the service
 * configuration and passes it to ShowConfiguration, which stores it as the working copy and
 * rebuilds the tree. Each selection change then calls UpdateSelectedControl to replace the tabs.
 * Page edits reach the model only when a page's ApplyChanges runs: on tab leave, before adding a
 * device, and before Apply, OK or export. Apply and OK hand the working copy back to the service,
 * while Cancel drops it. The form also acts as the tree's navigator service, so tree actions such
 * as mode changes, reordering and deletion call back into the public methods here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.IO.FileHandling;
using JaldaNex.IO.Properties;
using JaldaNex.IO.View.Helper;
using JaldaNex.IO.View.Navigator;
using System.Globalization;

namespace JaldaNex.IO.View
{
    /// <summary>
    /// Implementing INavigatorService lets the navigation tree, which receives this form in the
    /// constructor, request adds, removals, reorders and mode changes without knowing the dialog's
    /// controls.
    /// </summary>
    public class IOConfigDialog : Form, INavigatorService
    {
        #region Fields

        /// <summary>
        /// Service that supplies the live configuration, feature mode, help display, import, export
        /// and commit. Its LastErrorMessage and LastWarningMessages are read right after each call
        /// to report the outcome.
        /// </summary>
        private readonly IIOService mIOService;
        /// <summary>
        /// Working copy shown in the tree; tree selection indices index straight into it, and
        /// ShowConfiguration replaces it.
        /// </summary>
        private IIOConfiguration mConfiguration;
        /// <summary>
        /// Settings pages of the currently selected device, cleared and refilled by
        /// UpdateSelectedControl; SetChanges and OnLeavingTabPage walk this list.
        /// </summary>
        private readonly List<ISettingsPage> mCurSettingsPages = new List<ISettingsPage>();

        #region Members for Verification purpose

        /// <summary>
        /// When true, the next ShowConfiguration tries to merge pl_iocab.ini into the
        /// configuration, then clears the flag so the import happens once per dialog.
        /// </summary>
        private bool mImportIniFile;
        /// <summary>
        /// Observer of the selected device, shared with its settings pages; null while no device is
        /// selected, and ChangeDeviceMode calls it after switching modes.
        /// </summary>
        private IConfigObserver mCurObserver;
        /// <summary>
        /// Second place searched for pl_iocab.ini when the file is not beside the executable.
        /// </summary>
        private readonly string mUserDataDirectory = "";

        #endregion

        #region Designer fields

        private IContainer components;
        private ToolStrip mToolStrip;
        private Button mButHelp;
        private Button mButCancel;
        private Button mButOk;
        private Button mButApply;
        private ToolStripDropDownButton mButConfiguration;
        private ToolStripMenuItem importToolStripMenuItem1;
        private ToolStripMenuItem exportToolStripMenuItem1;
        private OpenFileDialog mImportCfgDlg;
        private SaveFileDialog mExportCfgDlg;
        private OpenFileDialog mIniImportDialog;
        private SplitContainer splitContainer1;
        private TabControl mTabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private NavigationTree mNavTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colChannel;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem addIOConfigurationToolStripMenuItem;
        private ToolStripMenuItem iOPiggyToolStripMenuItem;
        private ToolStripMenuItem iOCabToolStripMenuItem;
        private ToolStripMenuItem removeSelectedConfigurationToolStripMenuItem;
        private ToolStripMenuItem removeAllToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit channelEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox modeEdit;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem adaptToHardwareToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem disableAllToolStripMenuItem;

        #endregion

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// importIni arms the one-time ini import, and userDataDirectory is the fallback folder for
        /// that ini file.
        /// </summary>
        public IOConfigDialog(IIOService ioService, bool importIni, string userDataDirectory)
        {
            this.mImportIniFile = importIni;
            mUserDataDirectory = userDataDirectory;

            this.mIOService = ioService;

            // Must run before the following lines, which use the tool strip, menu items and tree
            // that it creates.
            InitializeComponent();

            mToolStrip.Renderer = new CustomToolStripProfessionalRenderer();

            // Adds one submenu entry per VN1600 variant; the variant is kept in Tag so one shared
            // click handler knows which device type to add.
            foreach (var variant in VN1600Variants.Variants)
            {
                var menuItem = new ToolStripMenuItem(variant.DisplayName);
                menuItem.Tag = variant;
                menuItem.Click += (VN1600IOToolStripMenuItem_Click);
                addIOConfigurationToolStripMenuItem.DropDownItems.Add(menuItem);
            }

            // Every change of the tree selection rebuilds the tab pages for the newly selected
            // device.
            mNavTreeList.SelectedDeviceChanged += mNavTree_SelectedDeviceChanged;

            //Set size
            System.Drawing.Size size = GUIPersistance.DialogSize;
            // The stored size is applied only when both dimensions are positive, so an unset 0x0
            // value keeps the size from the form's resources.
            if ((size.Height > 0) && (GUIPersistance.DialogSize.Width > 0))
            {
                Size = GUIPersistance.DialogSize;
            }

            // The tree calls back into this form from here on; InitializeComponent leaves this
            // property null.
            mNavTreeList.NavigatorService = this;
        }

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Commits page edits into the working copy, then gives it to the service. An Error result
        /// becomes an exception that Apply and OK catch and display, so OK does not close on
        /// failure. Warnings are shown only after a successful commit.
        /// </summary>
        private void ApplyChanges()
        {
            ValidateAndSetChanges();

            if (mIOService.SetConfiguration(mConfiguration) == IOResult.Error)
            {
                string message = string.Format(LocalStrings.ErrorWithWriteWindowDetails,
                    mIOService.LastErrorMessage,
                    Environment.NewLine);

                throw new Exception(message);
            }

            ErrorMessageShower.ShowWarningMessageIfAvailable(this, mIOService.LastWarningMessages);
        }

        /// <summary>
        /// Page edits are committed first so the file includes changes not yet applied. Cancelling
        /// the save dialog does nothing, and any failure is shown here rather than passed on.
        /// </summary>
        private void ExportIOConfiguration()
        {
            try
            {
                ValidateAndSetChanges();

                if (mExportCfgDlg.ShowDialog(this) == DialogResult.OK)
                {
                    string filePath = mExportCfgDlg.FileName;

                    if (mIOService.ExportConfiguration(filePath, mConfiguration) == IOResult.Error)
                    {
                        throw new Exception(mIOService.LastErrorMessage);
                    }

                    ErrorMessageShower.ShowWarningMessageIfAvailable(this, mIOService.LastWarningMessages);
                }
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(this, LocalStrings.ErrorOnExporting, oEx);
            }
        }

        private void IOCabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddIOCabConfig();
            UpdateGuiElementsEnabledStates();
        }

        /// <summary>
        /// Opens help for the selected tab when its first control is a settings page. Otherwise,
        /// including when there are no tabs, it falls back to the general dialog topic.
        /// </summary>
        private void ShowHelp()
        {
            var helpTopicFound = false;

            if (mTabControl.TabPages.Count > 0)
            {
                // Only the first control of a tab is checked, because UpdateSelectedControl adds
                // exactly one control per tab.
                var currentPage = mTabControl.SelectedTab.Controls[0];

                if (currentPage != null && currentPage is ISettingsPage)
                {
                    mIOService.ShowHelpPage(((ISettingsPage)currentPage).HelpPage);
                    helpTopicFound = true;
                }
            }

            if (!helpTopicFound)
            {
                mIOService.ShowHelpPage(IOHelpPages.IODialog);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so F1 reaches this handler even while a child control has
        /// focus.
        /// </summary>
        private void IOConfigDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                ShowHelp();
            }
        }

        private void IOPiggyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddIOPiggyConfig();
            UpdateGuiElementsEnabledStates();
        }

        /// <summary>
        /// Asks for a file and imports it; exceptions thrown by the overload are shown as an import
        /// error.
        /// </summary>
        private void ImportIOConfiguration()
        {
            try
            {
                if (mImportCfgDlg.ShowDialog(this) == DialogResult.OK)
                {
                    ImportIOConfiguration(mImportCfgDlg.FileName);
                }
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(
                    this, LocalStrings.ErrorOnImporting, oEx);
            }
        }

        /// <summary>
        /// Any result other than Error counts as success. The imported configuration then replaces
        /// the working copy, so edits to the previous copy that were not applied are dropped. A
        /// non-empty LastErrorMessage is still shown as a warning, because some devices may have
        /// been imported despite the error. On Error it throws for the caller to report.
        /// </summary>
        private void ImportIOConfiguration(string path)
        {
            IIOConfiguration oConfig = null;
            if (mIOService.ImportConfiguration(path, out oConfig) != IOResult.Error)
            {
                ShowConfiguration(oConfig);
                ErrorMessageShower.ShowWarningMessageIfAvailable(this, mIOService.LastWarningMessages);

                // It is possible that an error happened but devices have been imported.
                // In this case show import errors and the devices as well
                var errorMessage = mIOService.LastErrorMessage;
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    ErrorMessageShower.ShowWarning(this, errorMessage);
                }

                ShowConfiguration(mConfiguration);
                // Moves the selection to the last device in the tree.
                mNavTreeList.SelectLastNode();
            }
            else
            {
                throw new Exception(mIOService.LastErrorMessage);
            }
        }

        private bool IsConfigurationValid()
        {
            return true;
        }

        /// <summary>
        /// True only when exactly one file is dragged and its extension matches ".iocfg" exactly.
        /// The string comparison is case-sensitive, so "a.IOCFG" or two dragged files give false.
        /// filePath stays null when the result is false.
        /// </summary>
        private static bool IsDraggedIOConfiguration(DragEventArgs e, out FileInfo filePath)
        {
            var isIOConfiguration = false;
            filePath = null;

            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                var filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);

                if (filePaths.Length == 1)
                {
                    var curFilePath = new FileInfo(filePaths[0]);

                    if (curFilePath.Extension.Equals(".iocfg"))
                    {
                        filePath = curFilePath;
                        isIOConfiguration = true;
                    }
                }
            }
            return isIOConfiguration;
        }

        /// <summary>
        /// Commits the edits of the tab being left, then refreshes every page, since several tabs
        /// of one device may show the same model data.
        /// </summary>
        private void OnLeavingTabPage(ISettingsPage page)
        {
            page.ApplyChanges();

            foreach (var pageSettings in mCurSettingsPages)
            {
                pageSettings.RefreshUiFromModel();
            }
        }

        #endregion

        #region Public
        /// <summary>
        /// Sets the mode of the selected device only. The sender is compared with the tree because
        /// the tree already shows a mode changed in its own column; any other sender needs the
        /// nodes rebuilt. Without a selection, only the menu enabled states are refreshed.
        /// </summary>
        public void ChangeDeviceMode(object sender, ConfigType mode)
        {
            // change mode only if an item selected in navigation tree
            if (mNavTreeList.SelectedIndex >= 0)
            {
                mConfiguration[mNavTreeList.SelectedIndex].ConfigType = mode;

                if (mCurObserver != null)
                {
                    // Lets the old observer apply the new mode before the pages and observer are
                    // recreated from the updated configuration.
                    mCurObserver.ApplyChanges();
                }

                UpdateSelectedControl(mNavTreeList.SelectedIndex);

                // object to change mode is not tree -> update tree view
                if (sender != mNavTreeList)
                {
                    mNavTreeList.RecreateNodesFromConfig(mConfiguration);
                }

                // After a mode change the second tab is selected whenever the rebuilt device has
                // more than one tab.
                if (mTabControl.TabPages.Count > 1)
                {
                    mTabControl.SelectTab(mTabControl.TabPages[1]);
                }
            }

            UpdateGuiElementsEnabledStates();
        }

        /// <summary>
        /// The New menu item is also wired to this handler, so starting a new configuration means
        /// removing all devices after confirmation.
        /// </summary>
        private void RemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAllDevices();
        }

        /// <summary>
        /// Pushes the edits of every page of the selected device into the working copy.
        /// </summary>
        private void SetChanges()
        {
            foreach (var page in mCurSettingsPages)
            {
                page.ApplyChanges();
            }
        }

        /// <summary>
        /// Outside Full mode, drag-and-drop import, the configuration menu, OK and Apply are
        /// disabled, so changes cannot be committed; Cancel and Help stay usable.
        /// </summary>
        private void SetFeatureMode()
        {
            bool isFullModeOn = mIOService.FeatureMode == IOFeatureMode.Full;

            AllowDrop = isFullModeOn;
            mButConfiguration.Enabled = isFullModeOn;
            mButOk.Enabled = isFullModeOn;
            mButApply.Enabled = isFullModeOn;
        }

        /// <summary>
        /// Entry point after every structural change. It sets the working copy, runs the pending
        /// ini import, rebuilds the tree nodes, and refreshes the feature-mode and menu states.
        /// </summary>
        private void ShowConfiguration(IIOConfiguration configuration)
        {
            mConfiguration = configuration;

            if (mImportIniFile)
            {
                try
                {
                    // Looks for pl_iocab.ini beside the executable, then in the user data
                    // directory. If neither has it, the user picks a file in a dialog that starts
                    // in the executable's folder, and cancelling skips the import.
                    string iniPath = Application.StartupPath + "\\pl_iocab.ini";
                    if (!File.Exists(iniPath))
                    {
                        iniPath = mUserDataDirectory + "\\pl_iocab.ini";

                        if (!File.Exists(iniPath))
                        {
                            //file does not exist let the user select a file
                            mIniImportDialog.InitialDirectory = Application.StartupPath;
                            if (mIniImportDialog.ShowDialog() != DialogResult.Cancel)
                            {
                                iniPath = mIniImportDialog.FileName;
                                IniReader r = new IniReader();
                                r.ImportIniIntoConfiguration(iniPath, mConfiguration);
                            }
                        }
                        else
                        {
                            IniReader r = new IniReader();
                            r.ImportIniIntoConfiguration(iniPath, mConfiguration);
                        }
                    }
                    else
                    {
                        IniReader r = new IniReader();
                        r.ImportIniIntoConfiguration(iniPath, mConfiguration);
                    }
                }
                catch (Exception ex)
                {
                    // An ini failure only warns, and the dialog carries on with the configuration
                    // as it was.
                    MessageBox.Show(ex.Message, "Could not import ini file", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Cleared whether the import succeeded, failed or was cancelled, so later
                // ShowConfiguration calls never prompt again.
                mImportIniFile = false;
            }

            mNavTreeList.RecreateNodesFromConfig(configuration);
            SetFeatureMode();
            UpdateGuiElementsEnabledStates();
        }

        /// <summary>
        /// Export, remove and remove-all need at least one device. Disable-all needs at least one
        /// device not already disabled; for example, two devices that are both Disabled leave
        /// Disable all greyed out but Remove all enabled.
        /// </summary>
        private void UpdateGuiElementsEnabledStates()
        {
            bool isAnyConfigPresent = mConfiguration.Count > 0;
            this.exportToolStripMenuItem1.Enabled = isAnyConfigPresent;
            this.removeSelectedConfigurationToolStripMenuItem.Enabled = isAnyConfigPresent;
            this.removeAllToolStripMenuItem.Enabled = isAnyConfigPresent;
            this.disableAllToolStripMenuItem.Enabled = mConfiguration.Any(cfg => cfg.ConfigType != ConfigType.Disabled);
        }

        /// <summary>
        /// Replaces all tabs with those the factory builds for the given device; a negative index
        /// builds none, and the welcome page appears instead. The selected tab title is remembered
        /// so that switching devices reopens the same tab when the new device has one with that
        /// title. Drawing is suspended for the rebuild and resumed after the try block, even when
        /// building throws.
        /// </summary>
        private void UpdateSelectedControl(int selectedIndex)
        {
            GuiUtils.SuspendDrawing(this);

            var curPage = mTabControl.SelectedTab != null ? mTabControl.SelectedTab.Text : "";

            try
            {
                // Cleared before building so a factory exception leaves no references to the
                // previous device's observer or pages.
                mCurObserver = null;
                mCurSettingsPages.Clear();

                foreach (TabPage curTabPage in mTabControl.TabPages)
                {
                    // Each tab's controls are cleared before the tabs themselves are removed.
                    curTabPage.Controls.Clear();
                }
                mTabControl.TabPages.Clear();

                TabPage newTabPage;

                if (selectedIndex >= 0)
                {
                    var curConfig = mConfiguration[selectedIndex];

                    // One observer per selection is passed to all pages and kept for
                    // ChangeDeviceMode.
                    mCurObserver = ObserverFactory.CreateConfigObserver(curConfig);

                    var settingsPages = SettingsPageFactory.CreateSettingsPages(
                        curConfig,
                        mCurObserver,
                        new HelpPageShower(mIOService),
                        this);

                    foreach (var page in settingsPages)
                    {
                        newTabPage = new TabPage(page.TabTitle);
                        newTabPage.Controls.Add(page.PageControl);

                        // ... and put it on the GUI
                        page.PageControl.Dock = DockStyle.Fill;
                        mTabControl.TabPages.Add(newTabPage);
                        mCurSettingsPages.Add(page);

                        // The lambda captures this page, so leaving the tab commits that page's
                        // edits to the model.
                        newTabPage.Leave += (sender, args) => OnLeavingTabPage(page);
                    }
                }
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(this, oEx);
            }

            foreach (TabPage curTabPage in mTabControl.TabPages)
            {
                if (curTabPage.Text == curPage)
                {
                    mTabControl.SelectTab(curTabPage);
                    break;
                }
            }

            // Reached when no device is selected or building failed. The welcome page's buttons
            // call the same add methods as the menu.
            if (mTabControl.TabCount == 0)
            {
                var welcomePage = new General.WelcomePage();
                welcomePage.Dock = DockStyle.Fill;
                welcomePage.OnNewIOPiggyRequested += AddIOPiggyConfig;
                welcomePage.OnNewIOCabRequested += AddIOCabConfig;
                welcomePage.OnNewVN1630IORequested += AddVN1600Config;

                TabPage newTabPage;
                newTabPage = new TabPage(General.WelcomePage.TabTitle);
                newTabPage.Controls.Add(welcomePage);
                mTabControl.TabPages.Add(newTabPage);
            }

            GuiUtils.ResumeDrawing(this);
        }

        /// <summary>
        /// The variant is read from the Tag set in the constructor.
        /// </summary>
        private void VN1600IOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var variant = (sender as ToolStripMenuItem).Tag as VN1600Variant;
            AddVN1600Config(variant);
            UpdateGuiElementsEnabledStates();
        }

        /// <summary>
        /// Commits all page edits, or throws the localized invalid-input message when
        /// IsConfigurationValid returns false; Apply, OK and export all go through here.
        /// </summary>
        private void ValidateAndSetChanges()
        {
            if (IsConfigurationValid())
            {
                SetChanges();
            }
            else //show error message
            {
                throw new Exception(string.Format(CultureInfo.CurrentCulture, LocalStrings.InvalidInputMessage, Environment.NewLine));
            }
        }

        #endregion

        #endregion

        #region Event handling

        /// <summary>
        /// A negative index rebuilds nothing and records nothing; a valid one rebuilds the tabs and
        /// stores the index as LastUsedConfigIndex in the working copy. Focus goes back to the tree
        /// in both cases.
        /// </summary>
        private void mNavTree_SelectedDeviceChanged(int deviceIndex)
        {
            if (deviceIndex >= 0)
            {
                UpdateSelectedControl(deviceIndex);
                mConfiguration.LastUsedConfigIndex = deviceIndex;
            }
            mNavTreeList.Focus();
        }

        private void removeSelectedConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveCurrentDevice();
        }

        /// <summary>
        /// Imports the dragged .iocfg file and reports any failure as an import error.
        /// </summary>
        private void IOConfigDialog_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                FileInfo filePath;

                if (IsDraggedIOConfiguration(e, out filePath))
                {
                    if (filePath != null)
                    {
                        ImportIOConfiguration(filePath.FullName);
                    }
                }
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(
                    this, LocalStrings.ErrorOnImporting, oEx);
            }
        }

        /// <summary>
        /// Shows the copy cursor only for a drag that IsDraggedIOConfiguration accepts, so other
        /// drags are refused.
        /// </summary>
        private void IOConfigDialog_DragOver(object sender, DragEventArgs e)
        {
            FileInfo filePath;
            e.Effect = IsDraggedIOConfiguration(e, out filePath)
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }

        /// <summary>
        /// A Disabled feature mode reports a licence error and closes the dialog. Otherwise the
        /// service configuration is cloned, so edits reach the service only through Apply or OK.
        /// </summary>
        private void IOConfigDialog_Load(object sender, EventArgs e)
        {
            try
            {
                if (mIOService.FeatureMode == IOFeatureMode.Disabled)
                {
                    ErrorMessageShower.ShowErrorMessage(LocalStrings.WrongLicence);
                    Close();
                }

                // Clone configuration to modify it within dialog, changes has to be applied by ok or apply
                var configuration = (IIOConfiguration)mIOService.IOConfiguration.Clone();

                ShowConfiguration(configuration);

                // Selects the first device when there is one, or passes -1 to show the welcome
                // page.
                UpdateSelectedControl(configuration.Count > 0 ? 0 : -1);
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(
                    this, LocalStrings.ErrorOccurred, oEx);
            }
        }

        private void exportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ExportIOConfiguration();
        }

        private void importToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ImportIOConfiguration();
        }

        private void OnDisableAllToolStripMenuItemClick(object sender, EventArgs e)
        {
            DisableAllDevices();
        }

        /// <summary>
        /// Commits without closing, so the dialog stays open for more editing; errors are shown and
        /// the working copy is kept.
        /// </summary>
        private void mButApply_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyChanges();
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(this, oEx);
            }
        }

        /// <summary>
        /// Also run by Escape, since this button is the form's CancelButton. The size is saved, and
        /// the working copy is dropped without committing.
        /// </summary>
        private void mButCancel_Click(object sender, EventArgs e)
        {
            GUIPersistance.DialogSize = Size;
            Close();
        }

        private void mButHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// The size is saved before committing, so it persists even if ApplyChanges fails. The
        /// dialog closes with OK only when no exception was thrown.
        /// </summary>
        private void mButOk_Click(object sender, EventArgs e)
        {
            GUIPersistance.DialogSize = Size;
            try
            {
                ApplyChanges();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception oEx)
            {
                ErrorMessageShower.ShowErrorMessage(this, oEx);
            }
        }

        /// <summary>
        /// Asks for confirmation only when devices already exist. On success every device is set to
        /// Standard, its observer applies the change, the tree is rebuilt and the last device is
        /// selected. On failure the cursor is reset before the error box, and the final reset
        /// covers both paths.
        /// </summary>
        private void OnAdaptToHardwareToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (mConfiguration.Count > 0)
            {
                if (MessageBox.Show(LocalStrings.QuestionSureToReplaceConfig,
                    LocalStrings.DialogTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                    == DialogResult.Cancel)
                {
                    return;
                }
            }
            Cursor = Cursors.WaitCursor;
            if (mConfiguration.AdaptToHardware())
            {
                foreach (var config in mConfiguration)
                {
                    config.ConfigType = ConfigType.Standard;

                    var configObserver = ObserverFactory.CreateConfigObserver(config);
                    configObserver.ApplyChanges();
                }

                ShowConfiguration(mConfiguration);
                mNavTreeList.SelectLastNode();
                UpdateSelectedControl(mNavTreeList.SelectedIndex);
            }
            else
            {
                Cursor = Cursors.Default;
                MessageBox.Show(LocalStrings.AdaptToHwFailed,
                    LocalStrings.Error, MessageBoxButtons.OK);
            }

            Cursor = Cursors.Default;
        }

        #endregion

        #region INavigatorService Members & Interface

        /// <summary>
        /// Commits the edits on every tab whose first control is a settings page, because the add
        /// methods rebuild the tabs and would otherwise drop unapplied input.
        /// </summary>
        private void BeforeAddingDevice()
        {
            // save all modifications on current view
            foreach (TabPage curTabPage in mTabControl.TabPages)
            {
                if (curTabPage.Controls.Count > 0 && curTabPage.Controls[0] is ISettingsPage)
                {
                    ((ISettingsPage)curTabPage.Controls[0]).ApplyChanges();
                }
            }
        }

        /// <summary>
        /// The new device is taken to be the last entry. It is set to Standard, its observer
        /// applies that, then the tree is rebuilt and its node selected. The VN1600 and IO piggy
        /// variants below follow the same steps.
        /// </summary>
        public void AddIOCabConfig()
        {
            SuspendLayout();

            BeforeAddingDevice();
            mConfiguration.AddIOCabConfig();
            mConfiguration[mConfiguration.Count - 1].ConfigType = ConfigType.Standard;

            var configObserver = ObserverFactory.CreateConfigObserver(mConfiguration[mConfiguration.Count - 1]);
            configObserver.ApplyChanges();

            ShowConfiguration(mConfiguration);
            mNavTreeList.SelectLastNode();
            ResumeLayout();
        }

        public void AddIOPiggyConfig()
        {
            SuspendLayout();

            BeforeAddingDevice();
            mConfiguration.AddIOPiggyConfig();
            mConfiguration[mConfiguration.Count - 1].ConfigType = ConfigType.Standard;

            var configObserver = ObserverFactory.CreateConfigObserver(mConfiguration[mConfiguration.Count - 1]);
            configObserver.ApplyChanges();

            ShowConfiguration(mConfiguration);
            mNavTreeList.SelectLastNode();
            ResumeLayout();
        }

        public void AddVN1600Config(VN1600Variant variant)
        {
            SuspendLayout();

            BeforeAddingDevice();
            // The variant's id is passed to the configuration as an int.
            mConfiguration.AddVN1600IOConfig((int)variant.VariantId);
            mConfiguration[mConfiguration.Count - 1].ConfigType = ConfigType.Standard;

            var configObserver = ObserverFactory.CreateConfigObserver(mConfiguration[mConfiguration.Count - 1]);
            configObserver.ApplyChanges();

            ShowConfiguration(mConfiguration);
            mNavTreeList.SelectLastNode();
            ResumeLayout();
        }

        /// <summary>
        /// The confirmation defaults to No. Index 0 is deleted Count times because each deletion
        /// shifts the rest down; for example, 3 devices give three deletions at index 0. The tabs
        /// are then rebuilt for the tree's selection, which is the welcome page when the list is
        /// empty.
        /// </summary>
        public void RemoveAllDevices()
        {
            DialogResult dlgResult = MessageBox.Show(LocalStrings.DeletionAllWarning,
                LocalStrings.Warning, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (dlgResult == DialogResult.Yes)
            {
                SuspendLayout();

                int count = mConfiguration.Count;
                for (int i = 0; i < count; i++)
                {
                    mConfiguration.DeleteIOConfig(0);
                }

                ShowConfiguration(mConfiguration);

                UpdateSelectedControl(mNavTreeList.SelectedIndex);
                UpdateGuiElementsEnabledStates();

                ResumeLayout();
            }
        }

        /// <summary>
        /// Sets every device to Disabled without confirmation and without calling observers, then
        /// refreshes the tree, tabs and menu states.
        /// </summary>
        public void DisableAllDevices()
        {
            SuspendLayout();

            foreach (var cfg in mConfiguration)
            {
                cfg.ConfigType = ConfigType.Disabled;
            }

            ShowConfiguration(mConfiguration);

            UpdateSelectedControl(mNavTreeList.SelectedIndex);
            UpdateGuiElementsEnabledStates();

            ResumeLayout();
        }

        /// <summary>
        /// Returns at once when the tree selection is negative or past the last device. The
        /// confirmation defaults to No, and the tabs and menu states are refreshed afterwards even
        /// if the user declined.
        /// </summary>
        public void RemoveCurrentDevice()
        {
            if (mNavTreeList.SelectedIndex < 0)
            {
                return;
            }

            if (mNavTreeList.SelectedIndex > mConfiguration.Count - 1)
            {
                return;
            }

            DialogResult dlgResult = MessageBox.Show(LocalStrings.DeletionWarning,
                LocalStrings.Warning, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (dlgResult == DialogResult.Yes)
            {
                var config = mConfiguration[mNavTreeList.SelectedIndex];

                if (config != null)
                {
                    // The index is cast to uint for DeleteIOConfig; the checks above guarantee it
                    // is not negative.
                    var index = (uint)mNavTreeList.SelectedIndex;

                    SuspendLayout();

                    mConfiguration.DeleteIOConfig(index);
                    ShowConfiguration(mConfiguration);

                    ResumeLayout();
                }
            }
            UpdateSelectedControl(mNavTreeList.SelectedIndex);
            UpdateGuiElementsEnabledStates();
        }

        /// <summary>
        /// Moves the device, rebuilds the tree, then selects the destination so the moved device
        /// stays selected. Drawing is suspended to avoid flicker during the rebuild.
        /// </summary>
        public void ReorderDevice(int fromNode, int toNode)
        {
            GuiUtils.SuspendDrawing(this);

            mConfiguration.ReorderConfig(fromNode, toNode);
            ShowConfiguration(mConfiguration);
            mNavTreeList.SelectedIndex = toNode;

            GuiUtils.ResumeDrawing(this);
        }

        /// <summary>
        /// Returns the dialog's working copy, including changes not yet applied, not the service's
        /// configuration.
        /// </summary>
        public IIOConfiguration GetCurrentConfig()
        {
            return mConfiguration;
        }
        #endregion

        #region Dispose pattern

        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the tree, tabs, tool strip menus, buttons and file dialogs, loading
        /// their text, sizes and images from the form's resources. It also wires the click, load,
        /// drag and key handlers, and sets KeyPreview, AllowDrop and the iocfg default extension
        /// for import and export.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IOConfigDialog));
            this.splitContainer1 = new SplitContainer();
            this.mNavTreeList = new NavigationTree();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.nameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colMode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.modeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colChannel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.channelEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mTabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.mToolStrip = new ToolStrip();
            this.mButConfiguration = new ToolStripDropDownButton();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.adaptToHardwareToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.importToolStripMenuItem1 = new ToolStripMenuItem();
            this.exportToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripDropDownButton1 = new ToolStripDropDownButton();
            this.addIOConfigurationToolStripMenuItem = new ToolStripMenuItem();
            this.iOPiggyToolStripMenuItem = new ToolStripMenuItem();
            this.iOCabToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.removeSelectedConfigurationToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.removeAllToolStripMenuItem = new ToolStripMenuItem();
            this.disableAllToolStripMenuItem = new ToolStripMenuItem();
            this.mButHelp = new Button();
            this.mButCancel = new Button();
            this.mButOk = new Button();
            this.mButApply = new Button();
            this.mImportCfgDlg = new OpenFileDialog();
            this.mExportCfgDlg = new SaveFileDialog();
            this.mIniImportDialog = new OpenFileDialog();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.mNavTreeList)).BeginInit();
            ((ISupportInitialize)(this.nameEdit)).BeginInit();
            ((ISupportInitialize)(this.modeEdit)).BeginInit();
            ((ISupportInitialize)(this.channelEdit)).BeginInit();
            this.mTabControl.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mNavTreeList);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mTabControl);
            // 
            // mNavTreeList
            // 
            this.mNavTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colMode,
            this.colChannel});
            resources.ApplyResources(this.mNavTreeList, "mNavTreeList");
            this.mNavTreeList.Name = "mNavTreeList";
            this.mNavTreeList.NavigatorService = null;
            this.mNavTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this.mNavTreeList.OptionsCustomization.AllowColumnMoving = false;
            this.mNavTreeList.OptionsMenu.EnableColumnMenu = false;
            this.mNavTreeList.OptionsMenu.EnableFooterMenu = false;
            this.mNavTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.mNavTreeList.OptionsMenu.ShowConditionalFormattingItem = true;
            this.mNavTreeList.OptionsNavigation.AutoMoveRowFocus = true;
            this.mNavTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mNavTreeList.OptionsView.ShowButtons = false;
            this.mNavTreeList.OptionsView.ShowHorzLines = false;
            this.mNavTreeList.OptionsView.ShowIndicator = false;
            this.mNavTreeList.OptionsView.ShowRoot = false;
            this.mNavTreeList.OptionsView.ShowVertLines = false;
            this.mNavTreeList.OptionsCustomization.AllowFilter = false;
            this.mNavTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameEdit,
            this.channelEdit,
            this.modeEdit});
            this.mNavTreeList.SelectedIndex = -1;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.ColumnEdit = this.nameEdit;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowSort = false;
            // 
            // nameEdit
            // 
            resources.ApplyResources(this.nameEdit, "nameEdit");
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.ReadOnly = true;
            // 
            // colMode
            // 
            resources.ApplyResources(this.colMode, "colMode");
            this.colMode.ColumnEdit = this.modeEdit;
            this.colMode.FieldName = "Mode";
            this.colMode.Name = "colMode";
            this.colMode.OptionsColumn.AllowSort = false;
            // 
            // modeEdit
            // 
            this.modeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("modeEdit.Buttons"))))});
            this.modeEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("modeEdit.Items"), resources.GetObject("modeEdit.Items1"), ((int)(resources.GetObject("modeEdit.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("modeEdit.Items3"), resources.GetObject("modeEdit.Items4"), ((int)(resources.GetObject("modeEdit.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("modeEdit.Items6"), resources.GetObject("modeEdit.Items7"), ((int)(resources.GetObject("modeEdit.Items8"))))});
            this.modeEdit.Name = "modeEdit";
            // 
            // colChannel
            // 
            this.colChannel.AppearanceCell.Options.UseTextOptions = true;
            this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.colChannel, "colChannel");
            this.colChannel.ColumnEdit = this.channelEdit;
            this.colChannel.FieldName = "Channel";
            this.colChannel.Name = "colChannel";
            this.colChannel.OptionsColumn.AllowEdit = false;
            this.colChannel.OptionsColumn.AllowSort = false;
            // 
            // channelEdit
            // 
            this.channelEdit.Appearance.Options.UseTextOptions = true;
            this.channelEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.channelEdit, "channelEdit");
            this.channelEdit.Name = "channelEdit";
            this.channelEdit.ReadOnly = true;
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage1);
            this.mTabControl.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new ToolStripItem[] {
            this.mButConfiguration,
            this.toolStripDropDownButton1});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            // 
            // mButConfiguration
            // 
            this.mButConfiguration.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.mButConfiguration.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.toolStripSeparator2,
            this.adaptToHardwareToolStripMenuItem,
            this.toolStripSeparator1,
            this.importToolStripMenuItem1,
            this.exportToolStripMenuItem1});
            resources.ApplyResources(this.mButConfiguration, "mButConfiguration");
            this.mButConfiguration.Name = "mButConfiguration";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new EventHandler(this.RemoveAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // adaptToHardwareToolStripMenuItem
            // 
            this.adaptToHardwareToolStripMenuItem.Name = "adaptToHardwareToolStripMenuItem";
            resources.ApplyResources(this.adaptToHardwareToolStripMenuItem, "adaptToHardwareToolStripMenuItem");
            this.adaptToHardwareToolStripMenuItem.Click += new EventHandler(this.OnAdaptToHardwareToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // importToolStripMenuItem1
            // 
            this.importToolStripMenuItem1.Name = "importToolStripMenuItem1";
            resources.ApplyResources(this.importToolStripMenuItem1, "importToolStripMenuItem1");
            this.importToolStripMenuItem1.Click += new EventHandler(this.importToolStripMenuItem1_Click);
            // 
            // exportToolStripMenuItem1
            // 
            this.exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            resources.ApplyResources(this.exportToolStripMenuItem1, "exportToolStripMenuItem1");
            this.exportToolStripMenuItem1.Click += new EventHandler(this.exportToolStripMenuItem1_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] {
            this.addIOConfigurationToolStripMenuItem,
            this.toolStripSeparator3,
            this.removeSelectedConfigurationToolStripMenuItem,
            this.toolStripSeparator4,
            this.removeAllToolStripMenuItem,
            this.disableAllToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // addIOConfigurationToolStripMenuItem
            // 
            this.addIOConfigurationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.iOPiggyToolStripMenuItem,
            this.iOCabToolStripMenuItem});
            this.addIOConfigurationToolStripMenuItem.Name = "addIOConfigurationToolStripMenuItem";
            resources.ApplyResources(this.addIOConfigurationToolStripMenuItem, "addIOConfigurationToolStripMenuItem");
            // 
            // iOPiggyToolStripMenuItem
            // 
            this.iOPiggyToolStripMenuItem.Name = "iOPiggyToolStripMenuItem";
            resources.ApplyResources(this.iOPiggyToolStripMenuItem, "iOPiggyToolStripMenuItem");
            this.iOPiggyToolStripMenuItem.Click += new EventHandler(this.IOPiggyToolStripMenuItem_Click);
            // 
            // iOCabToolStripMenuItem
            // 
            this.iOCabToolStripMenuItem.Name = "iOCabToolStripMenuItem";
            resources.ApplyResources(this.iOCabToolStripMenuItem, "iOCabToolStripMenuItem");
            this.iOCabToolStripMenuItem.Click += new EventHandler(this.IOCabToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // removeSelectedConfigurationToolStripMenuItem
            // 
            resources.ApplyResources(this.removeSelectedConfigurationToolStripMenuItem, "removeSelectedConfigurationToolStripMenuItem");
            this.removeSelectedConfigurationToolStripMenuItem.Name = "removeSelectedConfigurationToolStripMenuItem";
            this.removeSelectedConfigurationToolStripMenuItem.Click += new EventHandler(this.removeSelectedConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // removeAllToolStripMenuItem
            // 
            resources.ApplyResources(this.removeAllToolStripMenuItem, "removeAllToolStripMenuItem");
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Click += new EventHandler(this.RemoveAllToolStripMenuItem_Click);
            // 
            // disableAllToolStripMenuItem
            // 
            resources.ApplyResources(this.disableAllToolStripMenuItem, "disableAllToolStripMenuItem");
            this.disableAllToolStripMenuItem.Name = "disableAllToolStripMenuItem";
            this.disableAllToolStripMenuItem.Click += new EventHandler(this.OnDisableAllToolStripMenuItemClick);
            // 
            // mButHelp
            // 
            resources.ApplyResources(this.mButHelp, "mButHelp");
            this.mButHelp.Name = "mButHelp";
            this.mButHelp.UseVisualStyleBackColor = true;
            this.mButHelp.Click += new EventHandler(this.mButHelp_Click);
            // 
            // mButCancel
            // 
            resources.ApplyResources(this.mButCancel, "mButCancel");
            this.mButCancel.DialogResult = DialogResult.Cancel;
            this.mButCancel.Name = "mButCancel";
            this.mButCancel.UseVisualStyleBackColor = true;
            this.mButCancel.Click += new EventHandler(this.mButCancel_Click);
            // 
            // mButOk
            // 
            resources.ApplyResources(this.mButOk, "mButOk");
            this.mButOk.Name = "mButOk";
            this.mButOk.UseVisualStyleBackColor = true;
            this.mButOk.Click += new EventHandler(this.mButOk_Click);
            // 
            // mButApply
            // 
            resources.ApplyResources(this.mButApply, "mButApply");
            this.mButApply.Name = "mButApply";
            this.mButApply.UseVisualStyleBackColor = true;
            this.mButApply.Click += new EventHandler(this.mButApply_Click);
            // 
            // mImportCfgDlg
            // 
            this.mImportCfgDlg.DefaultExt = "iocfg";
            resources.ApplyResources(this.mImportCfgDlg, "mImportCfgDlg");
            // 
            // mExportCfgDlg
            // 
            this.mExportCfgDlg.DefaultExt = "iocfg";
            resources.ApplyResources(this.mExportCfgDlg, "mExportCfgDlg");
            // 
            // mIniImportDialog
            // 
            this.mIniImportDialog.DefaultExt = "*.ini";
            this.mIniImportDialog.FileName = "pl_iocab.ini";
            resources.ApplyResources(this.mIniImportDialog, "mIniImportDialog");
            // 
            // IOConfigDialog
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.mButCancel;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mButApply);
            this.Controls.Add(this.mButOk);
            this.Controls.Add(this.mToolStrip);
            this.Controls.Add(this.mButHelp);
            this.Controls.Add(this.mButCancel);
            this.KeyPreview = true;
            this.Name = "IOConfigDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Load += new EventHandler(this.IOConfigDialog_Load);
            this.DragDrop += new DragEventHandler(this.IOConfigDialog_DragDrop);
            this.DragOver += new DragEventHandler(this.IOConfigDialog_DragOver);
            this.KeyDown += new KeyEventHandler(this.IOConfigDialog_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.mNavTreeList)).EndInit();
            ((ISupportInitialize)(this.nameEdit)).EndInit();
            ((ISupportInitialize)(this.modeEdit)).EndInit();
            ((ISupportInitialize)(this.channelEdit)).EndInit();
            this.mTabControl.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
