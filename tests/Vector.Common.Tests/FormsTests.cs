using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Vector.Common;
using Vector.Common.Forms;
using Xunit;

public class FormsTests
{
    /// <summary>
    /// Plain property bag, so the issues control can be fed rows whose column values are known in
    /// advance.
    /// </summary>
    private class Issue : IValidationIssue
    {
        public Severity Severity { get; set; }
        public string Type { get; set; }
        public string AffectedElement { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Records the command name passed to either overload and ignores the display name and page ID,
    /// so the test can check exactly what the caption menu added.
    /// </summary>
    private class Favorites : IFavoritesManager
    {
        public readonly List<string> Added = new List<string>();
        public void AddDialogToFavorites(string dialogCommandName) => Added.Add(dialogCommandName);
        public void AddDialogToFavorites(string dialogCommandName, string customDisplayName, int pageID) => Added.Add(dialogCommandName);
    }

    private class FolderStore : IFileSelectionService
    {
        public readonly Dictionary<string, string> Folders = new Dictionary<string, string>();
        /// <summary>
        /// The key joins extension and scope flag by string concatenation, so "cfg" with true gives
        /// "cfgTrue"; an unknown key leaves directory null through TryGetValue.
        /// </summary>
        public void GetDirectoryByExtension(string ext, bool configurationScope, out string directory) => Folders.TryGetValue(ext + configurationScope, out directory);
        public void SetDirectoryForExtension(string ext, bool configurationScope, string directory) => Folders[ext + configurationScope] = directory;
        /// <summary>
        /// Always offers /tmp as the only custom directory.
        /// </summary>
        public void GetCustomDirectories(IList<string> directories) => directories.Add("/tmp");
    }

    private class FieldCodes : INativeFieldCodeProvider
    {
        /// <summary>
        /// Resolves only the $(ConfigDir) code, to "cfg", and always reports "User folder" as a
        /// description to disable, whatever the input.
        /// </summary>
        public FieldCodeValidationResults ValidateAndResolveFieldCodesInString(string rawString) =>
            new FieldCodeValidationResults { RawString = rawString.Replace("$(ConfigDir)", "cfg"), FieldCodeDescriptionsToDisable = new List<string> { "User folder" } };

        /// <summary>
        /// One dictionary with two codes; these descriptions become the menu item texts that the
        /// path test looks up.
        /// </summary>
        public List<FieldCodeDictionary> GetFieldCodeDictionaryList() => new List<FieldCodeDictionary>
        {
            new FieldCodeDictionary { DictionaryName = "Folders", AvailableFieldCodes = { new DescriptionFieldCodePair("Configuration folder", "$(ConfigDir)"), new DescriptionFieldCodePair("User folder", "$(UserDir)") } }
        };
    }

    private class FavoritesDialog : DialogBaseForm
    {
        /// <summary>
        /// This command name is the value the caption menu should hand to the favorites manager.
        /// </summary>
        public FavoritesDialog() { DialogCommandName = "OpenTraceConfig"; }
    }

    private class SaveDialog : VectorSaveFileDialog
    {
        /// <summary>
        /// These expose the protected hooks, so the test can run them around a plain SaveFileDialog
        /// without ever showing it.
        /// </summary>
        public void Before(FileDialog dialog) => PreShowDialog(dialog);
        public bool After(FileDialog dialog) => PostShowDialog(dialog);
    }

    /// <summary>
    /// Logs every lifecycle callback as "&lt;name&gt; &lt;event&gt;" into a log shared with the
    /// dialog, so a test can assert the exact order across pages. Its view is created once on first
    /// access and named after the page, which lets the test tell which page's view is hosted.
    /// </summary>
    private class Page : IConfigurationPageController
    {
        private readonly string mName;
        private readonly List<string> mLog;
        private Control mView;

        public Page(string name, List<string> log) { mName = name; mLog = log; }
        /// <summary>
        /// Both pages report the same IDs; the tests tell them apart only by name.
        /// </summary>
        public uint PageID => 1;
        public uint HelpID => 7;
        public Control ConfigurationPageView => mView ?? (mView = new ConfigurationPageView { Name = mName });
        /// <summary>
        /// Always succeeds, so saving never stops the dialog from closing.
        /// </summary>
        public bool SavePageData() { mLog.Add(mName + " saved"); return true; }
        public void CancelPageData() => mLog.Add(mName + " cancelled");
        public void OnViewOpening() => mLog.Add(mName + " opening");
        public void OnViewOpened() => mLog.Add(mName + " opened");
        /// <summary>
        /// Always allows closing, so moving between pages is never refused.
        /// </summary>
        public bool OnViewClosing(DialogResult closingReason) { mLog.Add(mName + " closing"); return true; }
        public void OnViewClosed() => mLog.Add(mName + " closed");
        public void Dispose() => mView?.Dispose();
    }

    private class PagedDialog : ConfigurationDialogBaseForm
    {
        private readonly List<string> mLog;
        private readonly ButtonItem mBus = new ButtonItem("mBus", "Bus");
        private readonly ButtonItem mTrace = new ButtonItem("mTrace", "Trace");

        /// <summary>
        /// Builds the navigation pane by hand: one group holding one button per page, placed in the
        /// base form's navigation panel.
        /// </summary>
        public PagedDialog(List<string> log)
        {
            mLog = log;
            var pane = new NavigationPanel { Dock = DockStyle.Fill };
            Group = new NavigationGroup { TitleText = "Settings" };
            pane.Controls.Add(Group);
            Group.Items.Add(mBus);
            Group.Items.Add(mTrace);
            mNavigationPanel.Controls.Add(pane);
        }

        public NavigationGroup Group { get; }
        /// <summary>
        /// Exposes the base form's page host, so tests can see which view is currently docked in
        /// it.
        /// </summary>
        public Panel Page => mConfigurationPagePanel;

        /// <summary>
        /// Each button is paired with its page; Bus is added first, and the test expects it to be
        /// the page shown at start.
        /// </summary>
        protected override void InitializeConfigurationPages()
        {
            AddConfigurationPage(mBus, new Page("Bus", mLog));
            AddConfigurationPage(mTrace, new Page("Trace", mLog));
        }
    }

    [Fact]
    public void TitledGroup_HostsItsControlsUnderTheTitle()
    {
        // The text box sits at Top 30; the assertions check that the title band ends above it and
        // is inset by the same margin on both sides.
        var group = new TitledGroup { Title = "Channels", Size = new System.Drawing.Size(400, 200) };
        var box = new TextBox { Top = 30 };
        group.Controls.Add(box);
        var page = new ConfigurationPageView();
        page.Controls.Add(group);
        using (Form form = Ui.Show(page))
        {
            Assert.Equal("Channels", group.Title);
            Assert.True(group.AutoSize);
            Assert.True(group.Group.Bottom <= box.Top);
            Assert.Equal(group.Width - 2 * group.Group.Left, group.Group.Width);
        }
    }

    [Fact]
    public void ConfigurationDialog_PagesThroughTheNavigationPaneAndSavesOnOk()
    {
        var log = new List<string>();
        var dialog = new PagedDialog(log);
        using (dialog)
        {
            dialog.Show();
            // Lets queued messages run, so the first page's open callbacks are logged before the
            // assertion.
            Application.DoEvents();
            Assert.Equal(new[] { "Bus opening", "Bus opened" }, log);
            Assert.Equal("Bus", dialog.Page.Controls[0].Name);

            log.Clear();
            // Down arrow on the group's button panel moves to the next page; the log shows the old
            // page closes fully before the new one opens.
            Ui.Raise(Reflect.Get<ConfigurationItemPanel>(dialog.Group, "mButtonGroup"), "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.Equal(new[] { "Bus closing", "Bus closed", "Trace opening", "Trace opened" }, log);
            Assert.Equal(DockStyle.Top, dialog.Group.Dock);

            log.Clear();
            Reflect.Get<Button>(dialog, "mOK").PerformClick();
            // On OK only the current page gets a closing call, then every page saves in the order
            // it was added; Take(3) ignores whatever is logged after that.
            Assert.Equal(new[] { "Trace closing", "Bus saved", "Trace saved" }, log.Take(3));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);

            // Collapsing the inner expandable panel must surface through the group's own
            // ExpandedChanged event, carrying the new value false.
            bool? expanded = null;
            dialog.Group.ExpandedChanged += (s, e) => expanded = e.NewExpandedValue;
            Reflect.Get<ExpandablePanel>(dialog.Group, "mExpandablePanel").Expanded = false;
            Assert.False(expanded);
        }
    }

    [Fact]
    public void DialogCaptionMenu_AddsTheDialogToTheFavorites()
    {
        var favorites = new Favorites();
        ApplicationSeed.ApplicationAccess.RegisterService(typeof(IFavoritesManager), favorites);
        try
        {
            using (var dialog = new FavoritesDialog())
            {
                var menu = Reflect.Get<ContextMenuStrip>(dialog, "mCaptionMenuStrip");
                Assert.Equal("Add to Favorites", menu.Items[0].Text);
                Assert.NotNull(menu.Items[0].Image);
                // Clicking the first item should pass the dialog's command name to the registered
                // manager.
                Ui.Raise(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items[0]));
            }
            Assert.Equal(new[] { "OpenTraceConfig" }, favorites.Added);
        }
        finally
        {
            ApplicationSeed.ApplicationAccess.RegisterService(typeof(IFavoritesManager), null);
        }
    }

    [Fact]
    public void FileDialogs_RememberTheFolderPerExtensionAndScope()
    {
        var store = new FolderStore();
        ApplicationSeed.ApplicationAccess.RegisterService(typeof(IFileSelectionService), store);
        try
        {
            // TrimEnd drops the trailing separator so the value can be compared with the folder
            // stored from the chosen file's path.
            string folder = System.IO.Path.GetTempPath().TrimEnd('/');
            var first = new SaveDialog { DefaultExt = ".cfg" };
            var shown = new SaveFileDialog();
            first.Before(shown);
            // With no filter set, the pre-show step builds one from DefaultExt, and the leading
            // dot is not doubled.
            Assert.Equal("*.cfg|*.cfg", shown.Filter);
            shown.FileName = System.IO.Path.Combine(folder, "bus.cfg");
            Assert.True(first.After(shown));
            // The folder is stored under "cfgTrue": the dot is stripped, and configuration scope
            // is on when it is not set.
            Assert.Equal(folder, store.Folders["cfgTrue"]);

            // Written without the dot, yet it finds the same key, so both spellings share one
            // remembered folder.
            var next = new SaveDialog { DefaultExt = "cfg" };
            var nextShown = new SaveFileDialog();
            next.Before(nextShown);
            Assert.Equal(folder, nextShown.InitialDirectory);

            // Same extension but global scope looks up "cfgFalse", which was never stored, so no
            // initial folder is set.
            var global = new SaveDialog { DefaultExt = "cfg", IsConfigurationScope = false };
            var globalShown = new SaveFileDialog();
            global.Before(globalShown);
            Assert.True(string.IsNullOrEmpty(globalShown.InitialDirectory));
        }
        finally
        {
            ApplicationSeed.ApplicationAccess.RegisterService(typeof(IFileSelectionService), null);
        }
    }

    [Fact]
    public void PathEdit_InsertsFieldCodesAndResolvesThemToAnExample()
    {
        var edit = new PathEdit { Width = 400 };
        using (Ui.Show(edit))
        {
            edit.SetNativeFieldCodeProvider(new FieldCodes());
            edit.FieldCodeMenuButtonEnabled = true;
            // The selection is moved to the end, so the inserted code is appended to the path
            // rather than replacing text.
            edit.Path = "/logs/";
            edit.ForceSelectionToEndOfPath();
            edit.AddFieldCodeToPath("$(ConfigDir)");
            Assert.Equal("/logs/$(ConfigDir)", edit.Path);

            // Validation rewrites Path with the provider's resolved string and disables the menu
            // items whose descriptions the provider listed.
            FieldCodeValidationResults results = edit.ValidateAndCreateExampleFromPath();
            Assert.Equal("/logs/cfg", edit.Path);
            ContextMenuStrip menu = Reflect.Get<Button>(edit, "mFieldCodeButton").ContextMenuStrip;
            Assert.True(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Configuration folder").Enabled);
            Assert.False(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "User folder").Enabled);
            Assert.Equal(new[] { "User folder" }, results.FieldCodeDescriptionsToDisable);
        }
    }

    [Fact]
    public void DateTimeControl_ShowsTheOffsetAndTakesTypedTimes()
    {
        var control = new DateTimeControl { TimeDisplayMode = TimeDisplayMode.RelativeSeconds };
        using (Ui.Show(control))
        {
            control.Offset = TimeSpan.FromSeconds(1.5);
            var box = Reflect.Get<TextBox>(control, "mTextBox");
            // The shown text may carry trailing zeros and a seconds unit; trimming them leaves
            // just 1.5, so the test does not depend on the exact format.
            Assert.Equal("1.5", box.Text.TrimEnd('0').TrimEnd('s', ' '));

            box.Text = "2.25";
            // Typed text is parsed when the box loses focus.
            Ui.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal(TimeSpan.FromSeconds(2.25), control.Offset);
            Assert.Equal(string.Empty, control.ValidationErrorMessage);

            // Text that cannot be parsed keeps the last good offset and sets an error message
            // instead.
            box.Text = "abc";
            Ui.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal(TimeSpan.FromSeconds(2.25), control.Offset);
            Assert.NotEqual(string.Empty, control.ValidationErrorMessage);
        }
    }

    [Fact]
    public void AddressControls_ShowAndPasteAddresses()
    {
        var ip = new IPAddressControl();
        var mac = new MACAddressControl();
        using (Ui.Show(ip, mac))
        {
            ip.IPAddress = IPAddress.Parse("192.168.1.20");
            // FormatedString pads each octet to three digits, while Text keeps the usual dotted
            // form.
            Assert.Equal("192.168.001.020", ip.FormatedString);
            Assert.Equal("192.168.1.20", ip.Text);

            Clipboard.SetText("10.0.0.7");
            var paste = new KeyEventArgs(Keys.Control | Keys.V);
            // Ctrl+V in the first field pastes the whole address across all fields and marks the
            // key press as suppressed.
            Ui.Raise(ip.FieldControls[0], "OnKeyDown", paste);
            Assert.Equal(IPAddress.Parse("10.0.0.7"), ip.IPAddress);
            Assert.True(paste.SuppressKeyPress);

            mac.MACAddress = PhysicalAddress.Parse("00-1A-2B-3C-4D-5E");
            // Text uses colons, although the address was parsed from a dash-separated form.
            Assert.Equal("00:1A:2B:3C:4D:5E", mac.Text);
            Assert.Equal(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }, mac.AddressAsByteArray);
        }
    }

    [Fact]
    public void AddressControls_TypedOverShownAddresses_StoreWhatWasTyped()
    {
        var ip = new IPAddressControl { IPAddress = IPAddress.Parse("10.0.0.7") };
        var mac = new MACAddressControl { MACAddress = PhysicalAddress.Parse("00-1A-2B-3C-4D-5E") };
        using (Form form = Ui.Show(ip, mac))
        {
            ip.FieldControls[0].Focus();
            ip.FieldControls[0].SelectAll();
            // Typing the whole address, separators included, into the selected first field must
            // replace every field.
            Ui.Type(form, "192.168.1.20");
            Assert.Equal(IPAddress.Parse("192.168.1.20"), ip.IPAddress);

            mac.FieldControls[0].Focus();
            mac.FieldControls[0].SelectAll();
            Ui.Type(form, "A0-1B-2C-3D-4E-5F");
            Assert.Equal(PhysicalAddress.Parse("A0-1B-2C-3D-4E-5F"), mac.MACAddress);
        }
    }

    [Fact]
    public void NumericalControl_TypedText_FillsValuesAndRaisesItsChange()
    {
        var control = new NumericalControl { Mode = NumericalMode.Hexadecimal };
        var changes = new List<string>();
        // Reads Text at each change, so the last entry shows the final state.
        control.NumericalTextBoxChangedEvent += (sender, e) => changes.Add(control.Text);
        using (Form form = Ui.Show(control))
        {
            control.NumericTextBox.Focus();
            Ui.Type(form, "10, 1f, 2a");
            // In hexadecimal mode 10, 1f and 2a are 16, 31 and 42.
            Assert.Equal(new[] { 16.0, 31.0, 42.0 }, control.Values);
            Assert.Equal("10, 1f, 2a", changes.Last());
        }
    }

    [Fact]
    public void NumericalControl_ParsesDecimalAndHexInput()
    {
        var control = new NumericalControl { Mode = NumericalMode.Hexadecimal };
        using (Ui.Show(control))
        {
            control.Text = "10, 1f";
            Assert.Equal(new[] { 16.0, 31.0 }, control.Values);
            // Setting Text reformats it with uppercase hex digits.
            Assert.Equal("10, 1F", control.Text);

            // G is not a hex digit, so this input is rejected and Text keeps the last valid value.
            control.NumericTextBox.Text = "1G";
            Assert.Equal("10, 1F", control.Text);

            // Switching the mode rewrites the same values in decimal.
            control.Mode = NumericalMode.Decimal;
            Assert.Equal("16, 31", control.Text);
            Assert.Equal("FF", new NumericalTextBox { Mode = NumericalMode.Hexadecimal }.GetStringValue(255.0));
        }
    }

    [Fact]
    public void ValidationIssues_FilterCopyStepAndValidate()
    {
        var control = new ValidationIssuesControl { Dock = DockStyle.Fill };
        var clicked = new List<IValidationIssue>();
        int validations = 0;
        control.IssueClicked += (s, e) => clicked.Add(e.Issue);
        control.ValidateClicked += (s, e) => validations++;
        using (Ui.Show(control))
        {
            var issues = new[]
            {
                new Issue { Severity = Severity.Error, Type = "T1", AffectedElement = "E1", Description = "D1" },
                new Issue { Severity = Severity.Warning, Type = "T2", AffectedElement = "E2", Description = "D2" },
                new Issue { Severity = Severity.Info, Type = "T3", AffectedElement = "E3", Description = "D3" },
            };
            control.AddIssues(issues);
            var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(control, "mGridView");
            Assert.Equal(3, view.DataRowCount);

            // Toggling the error filter hides the single error row, leaving two.
            Ui.Click(control, "mToolStripButtonError");
            Assert.Equal(2, view.DataRowCount);

            // With no selection, Copy takes every visible row as one tab-separated line per issue.
            view.ClearSelection();
            Ui.Click(control, "mToolStripButtonCopy");
            Assert.Equal("Warning\tT2\tE2\tD2" + Environment.NewLine + "Info\tT3\tE3\tD3" + Environment.NewLine, Clipboard.GetText());

            // From the first visible row (the warning), Next lands on the info issue and Previous
            // returns to the warning, each raising IssueClicked.
            view.FocusedRowHandle = 0;
            Ui.Click(control, "mToolStripButtonNextItem");
            Ui.Click(control, "mToolStripButtonPreviousItem");
            Assert.Equal(new IValidationIssue[] { issues[2], issues[1] }, clicked);

            Ui.Click(control, "mToolStripButtonValidate");
            Assert.Equal(1, validations);

            control.ClearIssues();
            Assert.Equal(0, view.DataRowCount);
        }
    }

    [Fact]
    public void SearchControl_TurnsTheTypedWordsIntoAFilter()
    {
        var search = new SearchControl();
        int changes = 0;
        search.OnFilterChanged += (s, e) => changes++;
        using (Ui.Show(search))
        {
            search.SearchTextComboBox.Text = "can bus";
            Reflect.Get<Button>(search, "mBtnSearch").PerformClick();
            Assert.True(search.IsFiltered);
            // The phrase matches regardless of case as a single search word; "LIN Bus 1" fails
            // because the whole phrase is missing.
            Assert.True(search.CurrentFilter.PassesFilter("CAN Bus 1"));
            Assert.False(search.CurrentFilter.PassesFilter("LIN Bus 1"));
            Assert.Equal(new[] { "can bus" }, search.SearchWords);

            Reflect.Get<Button>(search, "mBtnReset").PerformClick();
            Assert.False(search.IsFiltered);
            // Search and reset each raise one filter change.
            Assert.Equal(2, changes);
        }
    }
}
