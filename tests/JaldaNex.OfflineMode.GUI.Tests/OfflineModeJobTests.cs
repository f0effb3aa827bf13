/*
 * Drives the offline mode window through a ComponentWrapper that the constructor opens over a
 * temporary folder of sample logs: two binary logs, an ASCII log and a file ending in .avi. Tests
 * run view model commands through Run, which first asserts CanExecute, and wait with Pump while
 * metadata is read in the background. Private fields are reached through Reflect, and clicks on
 * tree cells are placed by measuring the texts of the columns to their left. Configuration dialog
 * tests go through InConfigDialog, where a timer finds the open dialog, applies a change and
 * closes it with OK or Cancel. Reload saves the component to a stream and opens it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using HostStart;
using HostStart.Offline018;
using HostStart.Parts;
using JaldaNex.OfflineMode.GUI.Controls;
using JaldaNex.OfflineMode.GUI.Converters;
using JaldaNex.OfflineMode.GUI.Metadata;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Services;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views;
using Xunit;

namespace JaldaNex.OfflineMode.GUI.Tests
{
    /// <summary>
    /// The jobs of the offline mode window, run from the component as the host stand-in opens it.
    /// </summary>
    public class OfflineModeJobTests : IDisposable
    {
        /// <summary>
        /// xunit makes a new instance for each test, so each test gets its own folder, component
        /// and view; Dispose deletes the folder with every file written into it.
        /// </summary>
        private readonly string mDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "018jobs" + Guid.NewGuid().ToString("N"));
        private readonly OfflineApplication018 mApplication = new OfflineApplication018();
        private readonly FileSourceHandler018 mFiles = new FileSourceHandler018();
        private readonly ImageSequenceHandler018 mImages = new ImageSequenceHandler018();
        /// <summary>
        /// Assigned in the constructor from the two handlers below; it stays the same through
        /// Reload, so tests can check its write count and break conditions.
        /// </summary>
        private readonly OfflineConfigProxy018 mProxy;
        /// <summary>
        /// Not readonly because Reload replaces the component with a freshly loaded one.
        /// </summary>
        private ComponentWrapper mComponent;
        private FrontEndView mView;

        public OfflineModeJobTests()
        {
            Directory.CreateDirectory(mDir);
            // The object counts differ on purpose for the selection test: 42 and 7 have nothing in
            // common, so the aggregated count is null.
            WriteBlf(Path("a.blf"), 42);
            WriteBlf(Path("b.blf"), 7);
            // Frames at 0.010 s and 1.500 s after the header date 09:41:18.151; tests expect the
            // end to read 1.500 in relative mode and 09:41:19.651 (18.151 + 1.5 s) in wall clock
            // mode.
            File.WriteAllText(Path("c.asc"), "date Wed Jul 26 09:41:18.151 am 2017\nbase hex  timestamps absolute\n   0.010000 1  100  Rx   d 1 01\n   1.500000 1  100  Rx   d 1 02\n");
            File.WriteAllText(Path("v.avi"), "video");
            // Built before Open because Open hands this proxy to CompleteInitialization.
            mProxy = new OfflineConfigProxy018(mFiles, mImages);
            mComponent = Open(new ComponentWrapper(mApplication));
        }

        public void Dispose()
        {
            // The component is cleaned up before its view is disposed, and the folder is removed
            // last, once nothing uses its files.
            mComponent.CleanUp();
            mView.Dispose();
            Directory.Delete(mDir, true);
        }

        private IFrontEndViewModel ViewModel
        {
            // Read anew on each access, so after Reload it is the view model of the new view.
            get { return mView.DataContext; }
        }

        private OfflineSourceTreeList Tree
        {
            // Searched anew on each access, so it always finds the tree of the current view.
            get { return Find<OfflineSourceTreeList>(mView); }
        }

        [Fact]
        public void SourcesAreListedInTheTreeAndSplitFilesUnderTheirGroup()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("b.blf") });
            // Right after the command the tree shows only the two file rows; the group row is
            // expected only once metadata is known, giving three nodes.
            Assert.Equal(2, Tree.GetNodeList().Count);
            // A snapshot of the two file rows, so Pump waits on them alone even after a group row
            // joins the collection.
            List<IOfflineSourceViewModel> rows = ViewModel.OfflineSources.ToList();
            // Pump returns without an error on timeout; the asserts below then fail instead.
            Pump(() => rows.All(row => row.Metadata != null));

            IOfflineSourceViewModel group = ViewModel.OfflineSources.Single(row => row is IOfflineSourceGroupViewModel);
            Assert.Equal(2, ViewModel.OfflineSources.Count(row => row.ParentId == group));
            Assert.Equal(3, Tree.GetNodeList().Count);
        }

        [Fact]
        public void MetadataIsReadInTheBackgroundPerFormatAndAMissingFileIsMarkedInvalid()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("c.asc"), Path("gone.blf") });
            // The file is created, empty, only after it was added; the row is still expected to
            // end up invalid.
            File.WriteAllText(Path("gone.blf"), string.Empty);
            List<IOfflineSourceViewModel> rows = ViewModel.OfflineSources.ToList();

            // A row counts as done when it has metadata or was marked invalid, since an invalid
            // row may never get metadata.
            Pump(() => rows.All(row => row.Metadata != null || row.IsInvalid));

            Assert.Equal("42", rows[0].NumberOfObjects);
            // Compared through the "G" format, so the expected text follows the current culture
            // just as the row's text is expected to.
            Assert.Equal(new DateTime(2026, 12, 13, 8, 30, 0).ToString("G"), rows[0].MeasurementStart);
            Assert.Equal(new DateTime(2017, 7, 26, 9, 41, 18, 151).ToString("G"), rows[1].MeasurementStart);
            Assert.True(rows[2].IsInvalid);
        }

        [Fact]
        public void ALogWhoseHeaderHoldsNoTimesIsListedWithItsTimesNotKnown()
        {
            byte[] cut = File.ReadAllBytes(Path("a.blf"));
            // The header written by WriteBlf puts its sixteen time parts at offset 40 (4 + 4 + 8 +
            // 8 + 8 + 4 + 4), and 16 parts of 2 bytes are 32 bytes, so this zeroes both time
            // records and leaves the object count 42 intact.
            Array.Clear(cut, 40, 32);
            File.WriteAllBytes(Path("cut.blf"), cut);

            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("cut.blf") });
            List<IOfflineSourceViewModel> rows = ViewModel.OfflineSources.ToList();
            Pump(() => rows.All(row => row.Metadata != null || row.IsInvalid));

            Assert.Equal(new[] { Path("a.blf"), Path("cut.blf") }, mComponent.GetOfflineSourceRootGroup().OfflineSources.Select(source => source.FullName));
            // The root group's start is a.blf's header time alone; the cut file adds no start of
            // its own.
            Assert.Equal(new DateTime(2026, 12, 13, 8, 30, 0).Ticks, mComponent.GetOfflineSourceRootGroup().MeasurementStart);
            Assert.Equal("42", rows[1].NumberOfObjects);
            Assert.Null(rows[1].MeasurementStart);
        }

        [Fact]
        public void TheSelectionShowsTheMetadataItsRowsHaveInCommon()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("b.blf") });
            List<IOfflineSourceViewModel> rows = ViewModel.OfflineSources.ToList();
            Pump(() => rows.All(row => row.Metadata != null));

            // The converter is called directly with both rows: their start times match and are
            // kept, their counts (42 and 7) differ and come out null.
            var shown = (IOfflineSourceViewModel)new AggregatedMetadataConverter().Convert(rows, typeof(object), null, null);

            Assert.Equal(rows[0].MeasurementStart, shown.MeasurementStart);
            Assert.Null(shown.NumberOfObjects);
        }

        [Fact]
        public void FilesAreAddedFromAFolderAndByDropReplacedAndRemoved()
        {
            string folder = System.IO.Path.Combine(mDir, "logs");
            Directory.CreateDirectory(folder);
            WriteBlf(System.IO.Path.Combine(folder, "x.blf"), 1);
            WriteBlf(System.IO.Path.Combine(folder, "y.blf"), 2);

            Run(ViewModel.AddOfflineSourceFolderCommand, folder);
            // Both files of the folder are listed at once, before any metadata is read.
            Assert.Equal(2, ViewModel.OfflineSources.Count());
            Pump(() => ViewModel.OfflineSources.All(row => row.Metadata != null || row is IOfflineSourceGroupViewModel));
            Run(ViewModel.AddOfflineSourcesViaDropCommand, new[] { Path("c.asc") });
            // Three file rows: x.blf and y.blf from the folder plus the dropped c.asc; group rows
            // are left out of the count.
            Assert.Equal(3, ViewModel.OfflineSources.Count(row => !(row is IOfflineSourceGroupViewModel)));
            Pump(() => ViewModel.OfflineSources.All(row => row.Metadata != null || row is IOfflineSourceGroupViewModel));
            Run(ViewModel.ReplaceAllOfflineSourcesCommand, new[] { Path("a.blf") });
            Assert.Equal(new[] { Path("a.blf") }, mComponent.GetOfflineSourceRootGroup().OfflineSources.Select(source => source.FullName));

            // ToList copies the rows first, because removing them changes the collection being
            // passed.
            Run(ViewModel.RemoveOfflineSourcesCommand, ViewModel.OfflineSources.ToList());

            Assert.Empty(mComponent.GetOfflineSourceRootGroup().OfflineSources);
            Assert.Empty(Tree.GetNodeList());
        }

        [Fact]
        public void TheContainingFolderOpensForAFileRow()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf") });

            Assert.True(ViewModel.OpenContainingFolderCommand.CanExecute(ViewModel.OfflineSources.Single()));
            // A null parameter, with no row to name a folder, must not be executable.
            Assert.False(ViewModel.OpenContainingFolderCommand.CanExecute(null));
        }

        [Fact]
        public void AVideoIsAssignedToATargetAndSourcesAreDisabled()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("v.avi"), Path("a.blf") });
            IOfflineSourceViewModel video = ViewModel.OfflineSources.First();
            IOfflineTarget target = ViewModel.AvailableTargets.First();
            Assert.True(target.IsSourceSupported(video.Model));

            // Setting the row's target id is expected to reach the model as the target named
            // Video1.
            video.CurrentTargetId = target.Id;
            ViewModel.OfflineSources.Last().IsActive = false;

            Assert.Equal(new[] { "Video1" }, video.Model.CurrentTargetIds);
            Assert.False(ViewModel.OfflineSources.Last().Model.IsActive);
        }

        [Fact]
        public void AVideosTargetIsPickedFromTheTargetCellsListByMouse()
        {
            // The view is docked into a shown form so the tree has real bounds to compute click
            // positions from.
            var form = new Form { Width = 1000, Height = 650 };
            form.Controls.Add(mView);
            mView.Dock = DockStyle.Fill;
            form.Show();
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("v.avi") });
            TreeNode row = Tree.Nodes[0].TreeNode;
            TreeListColumn target = Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "DisplayTargetId");
            // The texts of the visible columns left of the target column, joined by three spaces;
            // its rendered width in the tree's font estimates where the target column starts.
            string before = string.Join("   ", Tree.VisibleColumns.TakeWhile(column => column != target).Select(Tree.Nodes[0].GetDisplayText)) + "   ";

            // Two pixels past that estimate and past the row's top edge, so the click lands inside
            // the target cell of the first row.
            var click = new MouseEventArgs(MouseButtons.Left, 1, row.Bounds.X + TextRenderer.MeasureText(before, Tree.Font).Width + 2, row.Bounds.Y + 2, 0);
            Assert.Equal("None", Tree.Nodes[0].GetDisplayText(target));
            Tree.FocusedNode = Tree.Nodes[0];
            // Reflect.Call invokes the protected OnMouseDown directly instead of sending a window
            // message; it is done twice before the active editor is read.
            Reflect.Call(Tree, "OnMouseDown", click);
            Reflect.Call(Tree, "OnMouseDown", click);
            var editor = (DevExpress.XtraEditors.TreeListLookUpEdit)Tree.ActiveEditor;
            editor.ShowPopup();
            ((ContextMenuStrip)Reflect.Get(editor, "mPopupList")).Items[1].PerformClick();

            Assert.Equal(new[] { "Video1" }, ViewModel.OfflineSources.Single().Model.CurrentTargetIds);
            form.Dispose();
        }

        [Fact]
        public void OneClickOnTheIsActiveCellOfAnotherSourceSwitchesItOff()
        {
            var form = new Form { Width = 1000, Height = 650 };
            form.Controls.Add(mView);
            mView.Dock = DockStyle.Fill;
            form.Show();
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("c.asc") });
            // Focus sits on the second row while the first row's cell is clicked, so only the
            // first row should switch off.
            Tree.FocusedNode = Tree.Nodes[1];
            TreeNode row = Tree.Nodes[0].TreeNode;
            TreeListColumn active = Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "IsActive");
            string before = string.Join("   ", Tree.VisibleColumns.TakeWhile(column => column != active).Select(Tree.Nodes[0].GetDisplayText)) + "   ";
            var click = new MouseEventArgs(MouseButtons.Left, 1, row.Bounds.X + TextRenderer.MeasureText(before, Tree.Font).Width + 2, row.Bounds.Y + 2, 0);

            Reflect.Call(Tree, "OnMouseDown", click);
            Reflect.Call(Tree, "OnMouseUp", click);

            Assert.False(((IOfflineSourceViewModel)Tree.GetDataRecordByNode(Tree.Nodes[0])).Model.IsActive);
            Assert.True(((IOfflineSourceViewModel)Tree.GetDataRecordByNode(Tree.Nodes[1])).Model.IsActive);
            form.Dispose();
        }

        [Fact]
        public void OneClickOnTheIsActiveCellOfTheSelectedSourceThatIsNotFocusedSwitchesItOff()
        {
            var form = new Form { Width = 1000, Height = 650 };
            form.Controls.Add(mView);
            mView.Dock = DockStyle.Fill;
            form.Show();
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("c.asc") });
            Tree.FocusedNode = Tree.Nodes[1];
            // The first row is selected but not focused; after the click the selection is expected
            // to hold exactly that row.
            Tree.Selection.Add(Tree.Nodes[0]);
            TreeNode row = Tree.Nodes[0].TreeNode;
            TreeListColumn active = Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "IsActive");
            string before = string.Join("   ", Tree.VisibleColumns.TakeWhile(column => column != active).Select(Tree.Nodes[0].GetDisplayText)) + "   ";
            var click = new MouseEventArgs(MouseButtons.Left, 1, row.Bounds.X + TextRenderer.MeasureText(before, Tree.Font).Width + 2, row.Bounds.Y + 2, 0);

            Reflect.Call(Tree, "OnMouseDown", click);
            Reflect.Call(Tree, "OnMouseUp", click);

            Assert.False(((IOfflineSourceViewModel)Tree.GetDataRecordByNode(Tree.Nodes[0])).Model.IsActive);
            Assert.True(((IOfflineSourceViewModel)Tree.GetDataRecordByNode(Tree.Nodes[1])).Model.IsActive);
            Assert.Equal(new[] { Tree.Nodes[0] }, Tree.Selection);
            form.Dispose();
        }

        [Fact]
        public void ShiftClickSelectsTheRangeAndOneClickOnIsActiveSwitchesItAllOff()
        {
            var form = new Form { Width = 1000, Height = 650 };
            form.Controls.Add(mView);
            mView.Dock = DockStyle.Fill;
            form.Show();
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("c.asc"), Path("v.avi") });
            TreeListColumn title = Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "FileTitle");
            TreeListColumn active = Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "IsActive");
            // Presses and releases the mouse on the given row's cell in the given column, with the
            // same text-width estimate as the tests above.
            Action<int, TreeListColumn> click = (index, column) =>
            {
                TreeNode row = Tree.Nodes[index].TreeNode;
                string before = string.Join("   ", Tree.VisibleColumns.TakeWhile(item => item != column).Select(Tree.Nodes[index].GetDisplayText)) + "   ";
                var args = new MouseEventArgs(MouseButtons.Left, 1, row.Bounds.X + TextRenderer.MeasureText(before, Tree.Font).Width + 2, row.Bounds.Y + 2, 0);
                Reflect.Call(Tree, "OnMouseDown", args);
                Reflect.Call(Tree, "OnMouseUp", args);
            };

            click(0, title);
            // Shift held through the click on the third source, as Mono reports it
            byte[] keys = Reflect.Get<byte[]>(Reflect.Get(typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11"), "Keyboard"), "key_state_table");
            // Setting the high bit of the Shift entry marks the key as held during the next click.
            keys[(int)Keys.ShiftKey] |= 0x80;
            try
            {
                click(2, title);
            }
            finally
            {
                // Cleared in finally because the table is static and outlives this test; a stuck
                // Shift would change every later click.
                keys[(int)Keys.ShiftKey] &= 0x7f;
            }
            // A click on row 0 and a shift-click on row 2 select the range of all three rows.
            Assert.Equal(3, Tree.Selection.Count);
            // One click on the IsActive cell of row 2 is expected to switch off every selected
            // row.
            click(2, active);

            Assert.All(ViewModel.OfflineSources, source => Assert.False(source.Model.IsActive));
            form.Dispose();
        }

        [Fact]
        public void AHiddenColumnStaysHiddenAfterSaveAndLoad()
        {
            TreeListColumn column = Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "FileSize");
            column.Visible = false;

            // The hidden state must survive ConfigurationSerializer's save and load, both in the
            // tree and in the view model's column states.
            Reload();

            Assert.False(Tree.Columns.Cast<TreeListColumn>().First(item => item.FieldName == "FileSize").Visible);
            Assert.Contains(ViewModel.ColumnStates, state => state.FieldName == "FileSize" && !state.Visible);
        }

        [Fact]
        public void AChangedLogFileIsReadAgain()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc") });
            IOfflineSourceViewModel row = ViewModel.OfflineSources.Single();
            Pump(() => row.Metadata != null);
            // The end before the file changes; Pump below waits until it differs.
            string end = row.MeasurementEnd;

            // A frame at 9 s after the header time, so the new end is 09:41:18.151 + 9 s =
            // 09:41:27.151.
            File.AppendAllText(Path("c.asc"), "   9.000000 1  100  Rx   d 1 03\n");
            Pump(() => row.MeasurementEnd != end);

            Assert.Equal(new DateTime(2017, 7, 26, 9, 41, 27, 151).ToString("G"), row.MeasurementEnd);
        }

        [Fact]
        public void TheConfigDialogChangesTheModelOnlyOnOk()
        {
            InConfigDialog(mComponent, dialog =>
            {
                var flowControl = (FlowControlConfigViewModel)dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single().DataContext;
                flowControl.OfflineSourceMergeMode = OfflineSourceMergeMode.WallClockTime;
            });

            Assert.Equal(OfflineSourceMergeMode.WallClockTime, mComponent.GetOfflineSourceMergeMode());
            // Exactly one write to the proxy, from the OK that closes the dialog.
            Assert.Equal(1, mProxy.WriteCount);
        }

        [Fact]
        public void TheConfigPagesShowTheirControlsAndBothMergeModesAreOfferedForALog()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf") });
            var heights = new List<int>();
            int mergeModes = 0, mappingColumns = 0;
            InConfigDialog(mComponent, dialog =>
            {
                mergeModes = ((ComboBox)Reflect.Get(dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single(), "mMergeModeComboBox")).Items.Count;
                mappingColumns = ((DataGridView)Reflect.Get(dialog.EmbeddedViews.OfType<ChannelMappingConfigView>().Single(), "mGridControlChannelMapping")).Columns.Count;
                var pages = Find<NormalizedTabControl>(dialog);
                // Each page is selected and events pumped so its layout runs before its height is
                // read.
                for (int page = 0; page < dialog.EmbeddedViews.Count; page++)
                {
                    pages.SelectedTabPageIndex = page;
                    Application.DoEvents();
                    heights.Add(dialog.EmbeddedViews[page].Height);
                }
            });

            Assert.Equal(2, mergeModes);
            Assert.Equal(3, mappingColumns);
            // Each page must be taller than 300 px; the failing height is shown in the message.
            Assert.All(heights, height => Assert.True(height > 300, height + " px"));
        }

        [Fact]
        public void TheMetadataOfTheSelectedFileShowsInTheExpandedPane()
        {
            var form = new Form { Width = 1000, Height = 650 };
            form.Controls.Add(mView);
            mView.Dock = DockStyle.Fill;
            form.Show();
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc"), Path("a.blf") });
            List<IOfflineSourceViewModel> rows = ViewModel.OfflineSources.ToList();
            Pump(() => rows.All(row => row.Metadata != null));

            Find<Vector.Common.Forms.ExpandableSplitter>(mView).Expanded = true;
            Tree.FocusedNode = Tree.Nodes[1];
            ExtendedMetadataView pane = Find<ExtendedMetadataView>(mView);
            Pump(() => pane.DataContext != null, 3);

            Assert.Same(Tree.SelectedItems.Single(), pane.DataContext);
            Assert.True(pane.Height > 100 && pane.Bottom <= mView.ClientSize.Height && !pane.Bounds.IntersectsWith(Tree.Bounds), pane.Bounds.ToString());
            form.Dispose();
        }

        [Fact]
        public void TheHostKeepsRangeMappingsAndBreakSettingsInTheConfigurationFileForANewStart()
        {
            var component = new ComponentWrapper(mApplication);
            // Completes the new component through the host part before its dialog is opened.
            Part018.Complete(component);
            InConfigDialog(component, dialog =>
            {
                ((FlowControlConfigViewModel)dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single().DataContext).TimeRangeMode = TimeRangeMode.RangeSpecifiedInSeconds;
                ((ChannelMappingConfigViewModel)dialog.EmbeddedViews.OfType<ChannelMappingConfigView>().Single().DataContext).AddNewMappingCommand.Execute(null);
                BreakConditionConfigView breaks = dialog.EmbeddedViews.OfType<BreakConditionConfigView>().Single();
                ((CheckBox)Reflect.Get(breaks, "mCheckBoxBreakOnTimeStamp")).Checked = true;
                ((CheckBox)Reflect.Get(breaks, "mCheckBoxBreakOnCondition")).Checked = true;
            });

            // Writes the host's configuration file, then tears the component down as the host does
            // on exit.
            Part018.Save(component, Path("host.cfg"));
            component.CleanUp();
            // a new start: the host's offline-config proxy holds nothing of the configuration before it reads the file
            var empty = new MemoryStream();
            new OfflineConfigProxy018(mFiles, mImages).Save(empty);
            empty.Position = 0;
            // Loading a fresh proxy's empty save into the part's static configuration clears what
            // the last session left in memory, so the values below can only come from host.cfg.
            Reflect.Get<OfflineConfigProxy018>(typeof(Part018), "sConfiguration").Load(empty);
            ComponentWrapper reloaded = Part018.Load(Path("host.cfg"));
            Part018.Complete(reloaded);

            Assert.Equal(TimeRangeMode.RangeSpecifiedInSeconds, reloaded.GetTimeRangeModeProvider().TimeRangeMode);
            Assert.Single(reloaded.GetChannelMappingProvider().ChannelMappings);
            Assert.NotEqual(BreakpointHandlingMode.NoBreak, reloaded.GetBreakAtTimeProvider().BreakpointOffsetMode);
            // Break on condition was only ever ticked in the dialog, so it can only come back
            // through the file.
            Assert.True(DataModel(reloaded).BreakOnCondition);
            reloaded.CleanUp();
        }

        [Fact]
        public void ARangeInSecondsIsChosenAndItsStartAndEndTyped()
        {
            // A frame at 12 s makes the log long enough for the range of 2 s to 9 s typed below.
            File.AppendAllText(Path("c.asc"), "  12.000000 1  100  Rx   d 1 03\n");
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc") });
            bool enabled = false;
            InConfigDialog(mComponent, dialog =>
            {
                FlowControlConfigView flow = dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single();
                ((ComboBox)Reflect.Get(flow, "mTimeRangeModeComboBox")).SelectedIndex = 1;
                var start = (Vector.Common.Forms.DateTimeControl)Reflect.Get(flow, "mRangeStartDateTime");
                var end = (Vector.Common.Forms.DateTimeControl)Reflect.Get(flow, "mRangeEndDateTime");
                // Read inside the dialog, after the mode was chosen and before it closes.
                enabled = ((ComboBox)Reflect.Get(flow, "mTimeRangeModeComboBox")).Enabled && start.Enabled && end.Enabled;
                start.Offset = TimeSpan.FromSeconds(2);
                end.Offset = TimeSpan.FromSeconds(9);
            });

            Assert.True(enabled);
            Assert.Equal(TimeRangeMode.RangeSpecifiedInSeconds, mComponent.GetTimeRangeModeProvider().TimeRangeMode);
            // Ticks turn back into whole seconds; the cast to long drops any fraction, so 2 s and
            // 9 s compare as 2 and 9.
            Assert.Equal(new[] { 2L, 9L }, new[] { mComponent.GetTimeRangeSelection().Start, mComponent.GetTimeRangeSelection().End }.Select(time => (long)TimeSpan.FromTicks(time.Time).TotalSeconds));
        }

        [Fact]
        public void AMappingIsAddedInTheGridsNewRow()
        {
            InConfigDialog(mComponent, dialog =>
            {
                ChannelMappingConfigView mappings = dialog.EmbeddedViews.OfType<ChannelMappingConfigView>().Single();
                var grid = (DataGridView)Reflect.Get(mappings, "mGridControlChannelMapping");
                // The grid's last row is its new row; opening an editor there is expected to add
                // one mapping, whose bus type is CAN.
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
                ((DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(mappings, "mGridViewChannelMapping")).ShowEditor();
            });

            Assert.Equal(BusType.CAN, mComponent.GetChannelMappingProvider().ChannelMappings.Single().BusType);
        }

        [Fact]
        public void AMappingsDestinationIsPickedFromTheCellsList()
        {
            InConfigDialog(mComponent, dialog =>
            {
                ChannelMappingConfigView mappings = dialog.EmbeddedViews.OfType<ChannelMappingConfigView>().Single();
                ((ChannelMappingConfigViewModel)mappings.DataContext).AddNewMappingCommand.Execute(null);
                var grid = (DataGridView)Reflect.Get(mappings, "mGridControlChannelMapping");
                // Column 2 of the one mapping added above holds its destination channel.
                grid.CurrentCell = grid.Rows[0].Cells[2];
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(mappings, "mGridViewChannelMapping");
                view.ShowEditor();
                var editor = (DevExpress.XtraEditors.LookUpEdit)view.ActiveEditor;
                editor.ShowPopup();
                ((ContextMenuStrip)Reflect.Get(editor, "mPopupList")).Items[2].PerformClick();
            });

            Assert.Equal(2, mComponent.GetChannelMappingProvider().ChannelMappings.Single().DestinationChannel);
        }

        [Fact]
        public void TheMappingGridsMenuShowsItsTextsAndRemovesTheFocusedMappingThenAll()
        {
            var captions = new List<string>();
            var counts = new List<int>();
            InConfigDialog(mComponent, dialog =>
            {
                ChannelMappingConfigView mappings = dialog.EmbeddedViews.OfType<ChannelMappingConfigView>().Single();
                var viewModel = (ChannelMappingConfigViewModel)mappings.DataContext;
                // Two mappings, so the first menu item leaves one and the second leaves none.
                viewModel.AddNewMappingCommand.Execute(null);
                viewModel.AddNewMappingCommand.Execute(null);
                var menu = Reflect.Get<ChannelMappingContextMenu>(mappings, "mContextMenu");
                menu.Init(null);
                ContextMenuStrip strip = menu.CreateContextMenuStrip();
                captions.AddRange(strip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                // Clicked in order, with the mapping count read after each click: 1, then 0.
                foreach (ToolStripItem item in strip.Items)
                {
                    item.PerformClick();
                    counts.Add(viewModel.ChannelMappings.Count);
                }
            });

            Assert.Equal(new[] { Resources.Texts.RemoveChannelMappingMenuItem, Resources.Texts.RemoveAllChannelMappingsMenuItem }, captions);
            Assert.Equal(new[] { 1, 0 }, counts);
        }

        [Theory]
        [InlineData("11.0.1")]
        [InlineData("11.0.1 SP2")]
        public void TheCreatorOfALogNamesTheHostByItsPlaceholder(string version)
        {
            // The version line is the only difference between the two cases; both are expected to
            // give the same creator text with the placeholder.
            File.WriteAllText(Path("v.asc"), "date Wed Jul 26 09:41:18.151 am 2017\n// version " + version + "\n   0.010000 1  100  Rx   d 1 01\n");
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("v.asc") });
            IOfflineSourceViewModel row = ViewModel.OfflineSources.Single();
            Pump(() => row.Metadata != null);

            Assert.Equal("<Host> 11.0.1", row.FileCreatorId);
        }

        [Fact]
        public void ChannelMappingsAreExportedAndImportedAsXml()
        {
            var factory = new ChannelMappingFactory();
            var service = new ChannelMappingExportImportService(factory);
            string file = Path("mappings.xml");

            service.Export(new[] { factory.CreateChannelMapping(BusType.CAN, 1, 2), factory.CreateChannelMapping(BusType.LIN, 1, 0) }, file);
            // Import reads back the file Export wrote, keeping the order of the two mappings.
            List<IChannelMapping> imported = service.Import(file).ToList();

            Assert.Contains("<ChannelMappings", File.ReadAllText(file));
            Assert.Equal(new[] { Tuple.Create(BusType.CAN, 1, 2), Tuple.Create(BusType.LIN, 1, 0) },
                imported.Select(mapping => Tuple.Create(mapping.BusType, mapping.SourceChannel, mapping.DestinationChannel)));
        }

        [Fact]
        public void BreakConditionsAreDefinedInTheHostsEditor()
        {
            // Built on a deep clone of the data model, so adding a condition does not touch the
            // component's own model.
            var viewModel = new BreakConditionConfigViewModel(DataModel().DeepClone(), new BreakConditionService(mProxy));
            viewModel.IsEditable = true;
            viewModel.BreakOnCondition = true;
            int before = viewModel.BreakConditions.Count;

            // Run asserts CanExecute first, which needs both IsEditable and BreakOnCondition set
            // above.
            Run(viewModel.LetUserDefineConditionsCommand, null);

            Assert.Equal(before + 1, viewModel.BreakConditions.Count);
        }

        [Fact]
        public void TheBreakOnTimeStampComesBackWhenTheRangeIsClearedAfterTwoRangeModes()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc") });
            InConfigDialog(mComponent, dialog =>
            {
                var flow = (FlowControlConfigViewModel)dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single().DataContext;
                ((CheckBox)Reflect.Get(dialog.EmbeddedViews.OfType<BreakConditionConfigView>().Single(), "mCheckBoxBreakOnTimeStamp")).Checked = true;
                // Two range modes in a row and then back to the whole range; the break on time
                // stamp must survive all three changes.
                flow.TimeRangeMode = TimeRangeMode.RangeSpecifiedInSeconds;
                flow.TimeRangeMode = TimeRangeMode.RangeSpecifiedInDaysHoursMinutesAndSeconds;
                flow.TimeRangeMode = TimeRangeMode.EntireRange;
            });

            Assert.NotEqual(BreakpointHandlingMode.NoBreak, DataModel().BreakpointOffsetMode);
        }

        [Fact]
        public void DefineIsEnabledAsSoonAsBreakOnConditionIsTicked()
        {
            bool enabled = false;
            InConfigDialog(mComponent, dialog =>
            {
                BreakConditionConfigView breaks = dialog.EmbeddedViews.OfType<BreakConditionConfigView>().Single();
                ((CheckBox)Reflect.Get(breaks, "mCheckBoxBreakOnCondition")).Checked = true;
                // Read right after the tick, while the dialog is still open.
                enabled = ((Button)Reflect.Get(breaks, "mButtonDefineCondition")).Enabled;
            });

            Assert.True(enabled);
        }

        [Fact]
        public void TheBreakConditionTreeOpensExpandedAndShowsWhichConditionsAreEnabled()
        {
            // A disabled condition under the proxy's root; with the Speed condition that the
            // expected list also holds, the tree should show three nodes.
            new BreakCondition018("Signal Gear = 0", BreakConditionType.Condition, (BreakCondition018)mProxy.GetBreakConditions()) { IsEnabled = false };
            var shown = new List<string>();
            InConfigDialog(mComponent, dialog =>
            {
                BreakConditionConfigView breaks = dialog.EmbeddedViews.OfType<BreakConditionConfigView>().Single();
                var tree = Reflect.Get<DevExpress.XtraTreeList.TreeList>(breaks, "mTreeListConditionTree");
                // Each node's text is followed by " checked" when ticked and " expanded" when it
                // has children and is open.
                tree.NodesIterator.DoOperation(node => shown.Add(node.TreeNode.Text.Trim() + (node.Checked ? " checked" : "") + (node.Nodes.Count > 0 && node.Expanded ? " expanded" : "")));
            }, false);

            Assert.Equal(new[] { "Break conditions checked expanded", "Signal Speed > 100 checked", "Signal Gear = 0" }, shown);
        }

        [Fact]
        public void ADefinedConditionComesBackAfterANewStartAndCancelDropsIt()
        {
            Action<ConfigDialogView> define = dialog =>
            {
                BreakConditionConfigView breaks = dialog.EmbeddedViews.OfType<BreakConditionConfigView>().Single();
                ((CheckBox)Reflect.Get(breaks, "mCheckBoxBreakOnCondition")).Checked = true;
                Run(breaks.DataContext.LetUserDefineConditionsCommand, null);
            };
            // The first definition is closed with OK and saved below.
            InConfigDialog(mComponent, define);
            var file = new MemoryStream();
            mProxy.Save(file);
            // The second definition is closed with Cancel and must not reach the proxy.
            InConfigDialog(mComponent, define, false);

            var newStart = new OfflineConfigProxy018(mFiles, mImages);
            file.Position = 0;
            newStart.Load(file);
            // Two children: the condition already in the proxy plus the one kept by OK; the one
            // dropped by Cancel would make three.
            Assert.Equal(2, mProxy.GetBreakConditions().Children.Count);
            // The new proxy loaded from the save made between the two dialogs has the same two.
            Assert.Equal(2, newStart.GetBreakConditions().Children.Count);
        }

        [Fact]
        public void TheFlowPageShowsTheEndOfALogInBothMergeModes()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc") });
            var ends = new List<string>();
            InConfigDialog(mComponent, dialog =>
            {
                FlowControlConfigView flow = dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single();
                ends.Add(((Label)Reflect.Get(flow, "mMeasurementEndLabel")).Text);
                ((FlowControlConfigViewModel)flow.DataContext).OfflineSourceMergeMode = OfflineSourceMergeMode.WallClockTime;
                ends.Add(((Label)Reflect.Get(flow, "mMeasurementEndLabel")).Text);
            });

            // Relative mode shows seconds since the start, 1.500 in the current culture; wall
            // clock mode shows 09:41:18.151 + 1.5 s.
            Assert.Equal(new[] { 1.5.ToString("0.000"), "26.07.2017 09:41:19.651" }, ends);
        }

        [Fact]
        public void TheSourcesAndTheLegacyDataComeBackAfterSaveAndLoad()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("a.blf"), Path("c.asc") });
            DataModel().ChannelMappings.Add(new ChannelMappingFactory().CreateChannelMapping(BusType.CAN, 1, 2));
            // Writes the data model, with the new mapping, into the proxy's legacy data before the
            // save.
            mProxy.WriteDataModelToLegacyData(DataModel());

            Reload();

            Assert.Equal(new[] { Path("a.blf"), Path("c.asc") }, mComponent.GetOfflineSourceRootGroup().OfflineSources.Select(source => source.FullName));
            Assert.Single(mComponent.GetChannelMappingProvider().ChannelMappings);
            Assert.Equal(2, ViewModel.OfflineSources.Count());
        }

        [Fact]
        public void AWallClockRangeComesBackAfterSaveAndLoadAsTheSameOffsetFromTheStart()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc") });
            Pump(() => ViewModel.OfflineSources.Single().Metadata != null);
            InConfigDialog(mComponent, dialog =>
            {
                var flow = (FlowControlConfigViewModel)dialog.EmbeddedViews.OfType<FlowControlConfigView>().Single().DataContext;
                flow.TimeRangeMode = TimeRangeMode.RangeSpecifiedByWallclockTime;
                // One second past the log's measurement start, given in wall clock ticks.
                flow.TimeRangeStart = flow.MeasurementStart + TimeSpan.FromSeconds(1).Ticks;
            });

            Reload();

            // After Reload the range start is expected as the offset from the start, 1 s in ticks,
            // not the absolute wall clock time.
            Assert.Equal(TimeSpan.FromSeconds(1).Ticks, mComponent.GetTimeRangeSelection().Start.Time);
        }

        [Fact]
        public void TheBreakSettingsOfTheOpenDialogStayWhenAMeasurementStartsBeforeOk()
        {
            InConfigDialog(mComponent, dialog =>
            {
                BreakConditionConfigView breaks = dialog.EmbeddedViews.OfType<BreakConditionConfigView>().Single();
                ((CheckBox)Reflect.Get(breaks, "mCheckBoxBreakOnTimeStamp")).Checked = true;
                ((CheckBox)Reflect.Get(breaks, "mCheckBoxBreakOnCondition")).Checked = true;
                // The measurement starts while the dialog is still open, before OK is given.
                mComponent.InitMeasurement();
                mComponent.StartMeasurement();
            });
            mComponent.StopMeasurement();

            Assert.NotEqual(BreakpointHandlingMode.NoBreak, DataModel().BreakpointOffsetMode);
            Assert.True(DataModel().BreakOnCondition);
        }

        [Fact]
        public void EditingIsLockedWhileMeasuring()
        {
            string[] files = { Path("a.blf") };
            // Both calls are made, init before start, as the host does.
            mComponent.InitMeasurement();
            mComponent.StartMeasurement();
            // The add command must refuse while a measurement runs and accept again once it stops.
            Assert.False(ViewModel.AddOfflineSourcesCommand.CanExecute(files));

            mComponent.StopMeasurement();

            Assert.True(ViewModel.AddOfflineSourcesCommand.CanExecute(files));
        }

        [Fact]
        public void HelpOpensTheTopicOfTheWindow()
        {
            Run(ViewModel.ShowOnlineHelpCommand, null);

            Assert.Equal(new[] { (uint)HelpTopicId.OfflineModeWindow }, mApplication.HelpTopics);
        }

        [Fact]
        public void TheHostReadsTheSettingsAndTheFileTypes()
        {
            Run(ViewModel.AddOfflineSourcesCommand, new[] { Path("c.asc") });

            // Values of a component whose settings were never changed: relative time, no break,
            // the entire range.
            Assert.Equal(OfflineSourceMergeMode.RelativeTime, mComponent.GetOfflineSourceMergeMode());
            Assert.NotNull(mComponent.GetTimeRangeSelection());
            Assert.Equal(BreakpointHandlingMode.NoBreak, mComponent.GetBreakAtTimeProvider().BreakpointOffsetMode);
            Assert.Equal(TimeRangeMode.EntireRange, mComponent.GetTimeRangeModeProvider().TimeRangeMode);
            Assert.True(mComponent.GetFileTypeValidator().IsAsciiFile(mComponent.GetOfflineSourceRootGroup().OfflineSources.Single()));
        }

        private Models.Interfaces.IOfflineConfigDataModel DataModel(ComponentWrapper component = null)
        {
            // Reaches the private overall model by reflection; without an argument it reads the
            // current component.
            return Reflect.Get<Models.Interfaces.IOfflineConfigOverallModel>(component ?? mComponent, "mOfflineConfigOverallModel").DataModel;
        }

        /// <summary>
        /// Opens the component's configuration dialog, changes it as the action does and closes it with OK (or Cancel).
        /// </summary>
        private static void InConfigDialog(ComponentWrapper component, Action<ConfigDialogView> change, bool ok = true)
        {
            // A timer polling every 200 ms runs the change, so it also works when
            // ShowConfigurationDialog shows the dialog modally and returns only when it closes.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                ConfigDialogView dialog = Application.OpenForms.OfType<ConfigDialogView>().FirstOrDefault();
                if (dialog != null)
                {
                    // Stopped before the change, since the change may pump events and a second
                    // tick would find the same dialog again.
                    timer.Stop();
                    change(dialog);
                    (ok ? dialog.DataContext.CloseAndCommitChangesCommand : dialog.DataContext.CloseAndDiscardChangesCommand).Execute(null);
                }
            };
            timer.Start();
            component.ShowConfigurationDialog();
        }

        private ComponentWrapper Open(ComponentWrapper component)
        {
            // Set before CompleteInitialization, so metadata reads started during opening already
            // post back to the UI thread's context.
            UseUiThreadContext();
            component.CompleteInitialization(mProxy, new OfflineTargetManager018(), mFiles, mImages);
            // The component's control is the front-end view; Reload and Dispose rely on this
            // field.
            mView = (FrontEndView)component.Control;
            // Creates the view's controls, so the tree and its columns exist before tests look for
            // them.
            mView.CreateControl();
            return component;
        }

        private void Reload()
        {
            var stream = new MemoryStream();
            // The configuration is saved before CleanUp, while the component still holds its
            // state.
            ConfigurationSerializer.Save(mComponent, stream);
            mComponent.CleanUp();
            mView.Dispose();
            stream.Position = 0;
            // The loaded component is opened again with the same proxy, target manager and
            // handlers as the first one.
            mComponent = Open((ComponentWrapper)ConfigurationSerializer.Load(stream));
        }

        /// <summary>
        /// Hides System.IO.Path inside this class, which is why the class names System.IO.Path in
        /// full elsewhere.
        /// </summary>
        private string Path(string name)
        {
            return System.IO.Path.Combine(mDir, name);
        }

        /// <summary>
        /// The host runs the component on its UI thread, whose context is the Windows Forms one. xunit
        /// puts its own context around each test body and, before the test ends, waits for every
        /// operation started under it; a metadata read started there would then wait for this
        /// thread's message loop, which no longer runs.
        /// </summary>
        private static void UseUiThreadContext()
        {
            // Only replaced when the current context is not already a Windows Forms one.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
        }

        private static void Run(Vector.WinFormsMvvm.ICommand command, object parameter)
        {
            UseUiThreadContext();
            // A disabled command fails the test here instead of being executed anyway.
            Assert.True(command.CanExecute(parameter));
            command.Execute(parameter);
        }

        private static void Pump(Func<bool> done, int seconds = 10)
        {
            // Waits at most the given seconds, pumping events every 20 ms; it gives up without an
            // error, so a following assert reports the failure.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth first: a child that matches wins over anything deeper in its siblings'
                // trees, and null is returned when nothing matches.
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// A binary log file: its header with the object count and first time stamp 2026-12-13 08:30.
        /// </summary>
        private static void WriteBlf(string path, uint objectCount)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("LOGG"));
                // The bytes this method writes add up to 144: 40 before the time parts, 32 for
                // them, 72 of zeros.
                writer.Write(144u);
                writer.Write(new byte[] { 2, 11, 0, 1, 4, 0, 0, 0 });
                writer.Write(1000UL);
                writer.Write(2000UL);
                // The object count sits at offset 32, after 4 + 4 + 8 + 8 + 8 bytes, so the test
                // that clears 40 onward keeps it.
                writer.Write(objectCount);
                writer.Write(0u);
                // Sixteen two-byte parts, 32 bytes starting at offset 40; the first eight give the
                // start time the tests expect.
                foreach (ushort part in new ushort[] { 2026, 12, 0, 13, 8, 30, 0, 0, 2026, 12, 0, 13, 8, 31, 0, 0 })
                {
                    writer.Write(part);
                }
                writer.Write(new byte[72]);
            }
        }
    }
}
