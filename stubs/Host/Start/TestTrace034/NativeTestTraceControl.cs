// Host stand-in for part 034: the native side of the test trace window. It holds the trace rows, hands the
// managed controller its services, answers the controller's events (command clicks, command states, context
// menu hit tests, buffer ranges, navigation) and shows the rows in the trace grids it advises.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    public class NativeTestTraceControl : INativeTestTraceControl
    {
        private const int TimeColumn = 1;

        private readonly List<TraceRow> mRows = new List<TraceRow>();
        private readonly List<TraceRow> mPending = new List<TraceRow>();
        private readonly Timer mMeasurementTimer = new Timer();
        private List<TraceRow> mShownRows = new List<TraceRow>();
        private TraceRowsView mAdditionalView;
        private bool mPaused;
        private bool mDiffTime;
        private bool mGlobalCursor;
        private bool mAdditionalShown;
        private int mSortColumn = -1;
        private bool mSortDescending;
        private int mLastSortColumn = -1;
        private bool mLastSortDescending;
        private int mHeaderColumn = TimeColumn;
        private int mFilterColumn = -1;
        private string mFilterValue;
        private int mNextMarkerID = 1;
        private int mDecimalPlaces = 3;
        private int mTestCase;
        private long mTimeNS;

        public NativeTestTraceControl(TestTraceViewController controller)
        {
            Controller = controller;
            HostApplication = new TestTraceHostApplication();
            SearchService = new TestTraceSearchService(this);
            FilterService = new TestTraceFilterService(this);
            ConfigurationService = new TestTraceConfigurationService(this);
            MainView = new TraceRowsView();
            MainView.CellDoubleClick += new DataGridViewCellEventHandler(View_CellDoubleClick);
            MainView.Scroll += delegate { Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eAnalyseBufferTimestamp)); };
            mMeasurementTimer.Interval = 400;
            mMeasurementTimer.Tick += delegate { AddTestCase(); };
            HostApplication.MeasurementStarted += delegate { mPaused = false; mMeasurementTimer.Start(); UpdateToolbar(); };
            HostApplication.MeasurementStopped += delegate { mMeasurementTimer.Stop(); Resume(); UpdateToolbar(); };

            controller.ControlCommandClicked += new ControlCommandClickedHandler(Controller_ControlCommandClicked);
            controller.UpdateUICommand += new UpdateUICommandHandler(Controller_UpdateUICommand);
            controller.UpdateUIMenuItems += new UpdateUIMenuItemsHandler(Controller_UpdateUIMenuItems);
            controller.UpdateContextMenuPos += new UpdateContextMenuPosHandler(Controller_UpdateContextMenuPos);
            controller.MainBufferRangeRequested += delegate(object sender, BufferRangeEventArgs e) { SetRange(e, mRows); };
            controller.ViewBufferRangeRequested += delegate(object sender, BufferRangeEventArgs e) { SetRange(e, DisplayedRows(e.MainViewBuffer ? MainView : mAdditionalView)); };
            controller.NavigationEnded += new NavigationEndedHandler(Controller_NavigationEnded);
            controller.ReloadStarted += delegate { RefreshRows(); HostApplication.Write("View buffer reloaded"); };
            controller.ReloadStopped += delegate { HostApplication.Write("Reload stopped"); };
            controller.RefillStatusRequested += delegate(object sender, BufferRefillStatusEventArgs e) { e.RefillStatus = RefillStatus.eReady; };
            controller.UpdateGlobalTraceSettings += delegate(object sender, GlobalTraceSettingsArgs e) { e.DecimalPlacesTime = mDecimalPlaces; };
            controller.AdditionalViewClosing += delegate { controller.UnadviseAdditionalTraceView(); mAdditionalView = null; };
            controller.MainViewOpening += delegate { HostApplication.Write("Trace window opened"); };
            controller.MainViewClosing += delegate { controller.UnadviseMainTraceView(); };

            AddTestCase();
            AddTestCase();
            mDiffTime = !ConfigurationService.Settings.GeneralSettings.AbsoluteTimeMode;
        }

        #region INativeTestTraceControl

        public ITestTraceHostApplication TestTraceHostApplication
        {
            get { return HostApplication; }
        }

        public INativeTestTraceSearchService TraceSearchService
        {
            get { return SearchService; }
        }

        public INativeTestTraceFilterService TraceFilterService
        {
            get { return FilterService; }
        }

        public INativeTestTraceConfigurationService TraceConfigurationService
        {
            get { return ConfigurationService; }
        }

        #endregion

        public TestTraceViewController Controller { get; private set; }

        public TestTraceHostApplication HostApplication { get; private set; }

        public TestTraceSearchService SearchService { get; private set; }

        public TestTraceFilterService FilterService { get; private set; }

        public TestTraceConfigurationService ConfigurationService { get; private set; }

        /// <summary>
        /// The trace grid of the main output view.
        /// </summary>
        public TraceRowsView MainView { get; private set; }

        /// <summary>
        /// The trace grid of the additional output pane, null while the pane is hidden.
        /// </summary>
        public TraceRowsView AdditionalView
        {
            get { return mAdditionalView; }
        }

        /// <summary>
        /// All rows of the trace, oldest first.
        /// </summary>
        public IList<TraceRow> Rows
        {
            get { return mRows; }
        }

        /// <summary>
        /// The rows the grids show: filtered and sorted.
        /// </summary>
        public IList<TraceRow> ShownRows
        {
            get { return mShownRows; }
        }

        public bool Paused
        {
            get { return mPaused; }
        }

        public bool DiffTime
        {
            get { return mDiffTime; }
        }

        /// <summary>
        /// The text the last CopyAsText put on the clipboard.
        /// </summary>
        public string CopiedText { get; private set; }

        /// <summary>
        /// Whether failed verdicts are drawn in red (the native "Output" configuration page).
        /// </summary>
        public bool HighlightFailed { get; set; } = true;

        /// <summary>
        /// Decimal places of the time (a global trace setting).
        /// </summary>
        public int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set
            {
                mDecimalPlaces = value;
                RefreshRows();
            }
        }

        /// <summary>
        /// Hands the controller the native services; before the controller's view is created.
        /// </summary>
        public void AdviseNativeControl()
        {
            Controller.AdviseNativeTraceControl(this);
        }

        /// <summary>
        /// Embeds the main trace grid in the controller's view; after the view is created.
        /// </summary>
        public void AdviseMainView()
        {
            RefreshRows();
            Controller.AdviseMainTraceView(MainView);
        }

        /// <summary>
        /// Shows the rows through the filters, the column filter and the sort in the grids.
        /// </summary>
        public void RefreshRows()
        {
            TraceRow selected = MainView.SelectedRow;
            List<TraceRow> shown = new List<TraceRow>();
            foreach (TraceRow row in mRows)
            {
                if (FilterService.Shows(row) && (mFilterColumn < 0 || CellText(row, mFilterColumn) == mFilterValue))
                {
                    shown.Add(row);
                }
            }
            if (mSortColumn >= 0)
            {
                int column = mSortColumn;
                int sign = mSortDescending ? -1 : 1;
                shown.Sort(delegate(TraceRow a, TraceRow b)
                {
                    int result = column == TimeColumn ? a.TimeNS.CompareTo(b.TimeNS) : string.CompareOrdinal(CellText(a, column), CellText(b, column));
                    return sign * (result != 0 ? result : a.TimeNS.CompareTo(b.TimeNS));
                });
            }
            mShownRows = shown;
            MainView.ShowRows(shown, mDiffTime, mDecimalPlaces, HighlightFailed);
            if (mAdditionalView != null)
            {
                mAdditionalView.ShowRows(shown, mDiffTime, mDecimalPlaces, HighlightFailed);
            }
            if (selected != null)
            {
                MainView.SelectRow(selected);
            }
            Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eAnalyseBufferTimestamp));
        }

        /// <summary>
        /// Takes over the settings of the configuration dialog: the time mode and the columns of the own layout.
        /// </summary>
        public void ApplySettings(TestTraceSettings settings)
        {
            mDiffTime = !settings.GeneralSettings.AbsoluteTimeMode;
            ColumnLayout own = settings.LayoutSettings.OwnLayout;
            foreach (DataGridViewColumn column in MainView.Columns)
            {
                column.Visible = own == null || own.Columns.Exists(delegate(Column c) { return c.ColumnName == column.Name; });
            }
            RefreshRows();
            UpdateToolbar();
        }

        /// <summary>
        /// Adds the rows of the next test case of the scripted test run (every third test case fails).
        /// </summary>
        public void AddTestCase()
        {
            mTestCase++;
            bool fail = mTestCase % 3 == 0;
            string name = "TC_" + mTestCase;
            List<TraceRow> rows = new List<TraceRow>();
            rows.Add(NextRow(TraceRow.TestConfiguration, name, "", "Test case started"));
            rows.Add(NextRow(TraceRow.Command, "Set EngineSpeed = " + (1000 * mTestCase), "", ""));
            rows.Add(NextRow(TraceRow.Wait, "Wait 100 ms", "", ""));
            rows.Add(NextRow(TraceRow.TestStepInformation, "Step 1", "", "Check EngineSpeed"));
            rows.Add(NextRow(TraceRow.TestStepEvaluation, "Step 1", "pass", "EngineSpeed in range"));
            rows.Add(NextRow(TraceRow.Information, "Door state", "", "closed"));
            rows.Add(NextRow(TraceRow.TestStepEvaluation, "Step 2", fail ? "fail" : "pass", fail ? "Timeout waiting for response" : "Response received"));
            rows.Add(NextRow(TraceRow.TestConfiguration, name, fail ? "fail" : "pass", "Test case finished"));
            if (mPaused)
            {
                mPending.AddRange(rows);
                return;
            }
            mRows.AddRange(rows);
            RefreshRows();
            Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eMainBufferTimestamp));
        }

        #region controller events

        private void Controller_ControlCommandClicked(object sender, ControlCommandEventArgs e)
        {
            TraceRow selected = MainView.SelectedRow;
            switch (e.ControlCommand)
            {
                case ControlCommand.PauseResume:
                    if (mPaused)
                    {
                        Resume();
                    }
                    else if (HostApplication.MeasurementRunning)
                    {
                        mPaused = true;
                    }
                    UpdateToolbar();
                    break;
                case ControlCommand.ClearContent:
                    mRows.Clear();
                    mPending.Clear();
                    RefreshRows();
                    Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eMainBufferTimestamp));
                    break;
                case ControlCommand.ToggleTimeMode:
                    mDiffTime = !mDiffTime;
                    ConfigurationService.Settings.GeneralSettings.AbsoluteTimeMode = !mDiffTime;
                    RefreshRows();
                    UpdateToolbar();
                    break;
                case ControlCommand.SelectAll:
                    MainView.SelectAll();
                    break;
                case ControlCommand.CopyAsText:
                    CopySelection();
                    break;
                case ControlCommand.ToggleGlobalCursorActive:
                    mGlobalCursor = !mGlobalCursor;
                    break;
                case ControlCommand.FieldChooser:
                    ShowFieldChooser();
                    break;
                case ControlCommand.AdaptColumnWidth:
                    MainView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    break;
                case ControlCommand.SortAscending:
                case ControlCommand.SortsDescending:
                    mSortColumn = mLastSortColumn = mHeaderColumn;
                    mSortDescending = mLastSortDescending = e.ControlCommand == ControlCommand.SortsDescending;
                    RefreshRows();
                    break;
                case ControlCommand.ResetSort:
                    mSortColumn = -1;
                    RefreshRows();
                    break;
                case ControlCommand.RestoreSort:
                    mSortColumn = mLastSortColumn;
                    mSortDescending = mLastSortDescending;
                    RefreshRows();
                    break;
                case ControlCommand.ResetColumnFilter:
                    mFilterColumn = -1;
                    RefreshRows();
                    break;
                case ControlCommand.NewMarker:
                    if (selected != null && selected.MarkerID == 0)
                    {
                        selected.MarkerID = mNextMarkerID++;
                        selected.MarkerName = "Marker " + selected.MarkerID;
                        RefreshRows();
                    }
                    break;
                case ControlCommand.EditMarker:
                    if (selected != null && selected.MarkerID != 0)
                    {
                        string name = PromptText("Edit Marker", selected.MarkerName);
                        if (!string.IsNullOrEmpty(name))
                        {
                            selected.MarkerName = name;
                            RefreshRows();
                        }
                    }
                    break;
                case ControlCommand.RemoveMarker:
                    if (selected != null)
                    {
                        SetMarker(selected, 0);
                    }
                    break;
                case ControlCommand.RemoveAllMarker:
                    mRows.ForEach(delegate(TraceRow row) { SetMarker(row, 0); });
                    break;
                case ControlCommand.HideMarker:
                    if (selected != null && selected.MarkerID != 0)
                    {
                        selected.MarkerHidden = true;
                        RefreshRows();
                    }
                    break;
                case ControlCommand.HideAllMarker:
                case ControlCommand.ShowAllMarker:
                    mRows.ForEach(delegate(TraceRow row) { row.MarkerHidden = e.ControlCommand == ControlCommand.HideAllMarker; });
                    RefreshRows();
                    break;
                case ControlCommand.ShowMarker:
                    TraceRow hidden = FindMarker(e.ItemID);
                    if (hidden != null)
                    {
                        hidden.MarkerHidden = false;
                        RefreshRows();
                    }
                    break;
                case ControlCommand.GoToMarker:
                    TraceRow marked = e.ItemID > 0 ? FindMarker(e.ItemID) : NextMarker(null, 1);
                    if (marked != null)
                    {
                        MainView.SelectRow(marked);
                    }
                    break;
                case ControlCommand.NextMarker:
                case ControlCommand.PreviousMarker:
                    TraceRow next = NextMarker(selected, e.ControlCommand == ControlCommand.NextMarker ? 1 : -1);
                    if (next != null)
                    {
                        MainView.SelectRow(next);
                    }
                    break;
                case ControlCommand.AdditionalOutputHorizontal:
                case ControlCommand.AdditionalOutputVertical:
                    if (mAdditionalView == null)
                    {
                        mAdditionalView = new TraceRowsView();
                        mAdditionalView.ShowRows(mShownRows, mDiffTime, mDecimalPlaces, HighlightFailed);
                        Controller.AdviseAdditionalTraceView(mAdditionalView);
                    }
                    mAdditionalShown = true;
                    UpdateToolbar();
                    break;
                case ControlCommand.AdditionalOutputHide:
                    mAdditionalShown = false;
                    UpdateToolbar();
                    break;
                case ControlCommand.GlobalTraceSettingsSelect:
                    string places = PromptText("Global Trace Settings: decimal places of the time", mDecimalPlaces.ToString());
                    int value;
                    if (int.TryParse(places, out value) && value >= 0 && value <= 9)
                    {
                        DecimalPlaces = value;
                        UpdateToolbar();
                    }
                    break;
                case ControlCommand.EventAction:
                    if (selected != null)
                    {
                        HostApplication.Write("Open test design: " + selected.Name);
                    }
                    break;
            }
        }

        private void Controller_UpdateUICommand(object sender, UpdateCommandUIArgs e)
        {
            TraceRow selected = MainView.SelectedRow;
            bool anyMarker = mRows.Exists(delegate(TraceRow row) { return row.MarkerID != 0; });
            bool anyShownMarker = mRows.Exists(delegate(TraceRow row) { return row.MarkerID != 0 && !row.MarkerHidden; });
            bool anyHiddenMarker = mRows.Exists(delegate(TraceRow row) { return row.MarkerID != 0 && row.MarkerHidden; });
            bool selectedMarker = selected != null && selected.MarkerID != 0;
            foreach (CommandUI ui in e.CommandUIs)
            {
                switch (ui.ControlCommand)
                {
                    case ControlCommand.PauseResume: ui.Checked = mPaused; ui.Enabled = HostApplication.MeasurementRunning; break;
                    case ControlCommand.ToggleTimeMode: ui.Checked = mDiffTime; break;
                    case ControlCommand.GoToMarker: ui.Enabled = anyShownMarker; ui.Visible = true; break;
                    case ControlCommand.ViewAdditionalOutput: ui.Checked = mAdditionalShown; break;
                    case ControlCommand.SystemBufferAvailable: ui.Enabled = true; break;
                    case ControlCommand.ToggleGlobalCursorActive: ui.Checked = mGlobalCursor; break;
                    case ControlCommand.SelectAll: ui.Enabled = mShownRows.Count > 0; break;
                    case ControlCommand.CopyAsText: ui.Enabled = MainView.SelectedRows.Count > 0; break;
                    case ControlCommand.NewMarker: ui.Enabled = selected != null && !selectedMarker; break;
                    case ControlCommand.EditMarker:
                    case ControlCommand.RemoveMarker: ui.Enabled = selectedMarker; break;
                    case ControlCommand.HideMarker: ui.Enabled = selectedMarker && !selected.MarkerHidden; break;
                    case ControlCommand.ShowMarker: ui.Enabled = anyHiddenMarker; break;
                    case ControlCommand.RemoveAllMarker:
                    case ControlCommand.HideAllMarker: ui.Enabled = anyMarker; break;
                    case ControlCommand.NextMarker:
                    case ControlCommand.PreviousMarker: ui.Enabled = anyShownMarker; break;
                    case ControlCommand.EventAction: ui.Enabled = selected != null; break;
                    case ControlCommand.ResetSort: ui.Enabled = mSortColumn >= 0; break;
                    case ControlCommand.RestoreSort: ui.Enabled = mSortColumn < 0 && mLastSortColumn >= 0; break;
                    case ControlCommand.ResetColumnFilter: ui.Enabled = mFilterColumn >= 0; break;
                }
            }
        }

        private void Controller_UpdateUIMenuItems(object sender, UpdateMenuItemsUIArgs e)
        {
            if (e.Command == ControlCommand.ShowMarker)
            {
                foreach (TraceRow row in mRows)
                {
                    if (row.MarkerID != 0 && row.MarkerHidden)
                    {
                        e.MenuItems.Add(new TraceMenuItem(row.MarkerID, row.MarkerName, row.Name));
                    }
                }
            }
        }

        private void Controller_UpdateContextMenuPos(object sender, ContextMenuPosArgs e)
        {
            TraceRowsView view = e.MainOutputView ? MainView : mAdditionalView;
            if (view == null)
            {
                e.HitTestTracePart = HitTestPart.eUnknownPart;
                return;
            }
            DataGridView.HitTestInfo hit = view.HitTest(e.PosX, e.PosY);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                mHeaderColumn = hit.ColumnIndex;
                e.HitTestTracePart = HitTestPart.eHeader;
                return;
            }
            if (hit.Type == DataGridViewHitTestType.Cell && view == MainView)
            {
                MainView.SelectRow(MainView.Rows[hit.RowIndex].Tag as TraceRow);
            }
            e.HitTestTracePart = (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex == 0) ? HitTestPart.eMarkerColumn : HitTestPart.eOutput;
        }

        private void Controller_NavigationEnded(object sender, NavigationEventArgs e)
        {
            TraceRowsView view = e.MainViewBuffer ? MainView : (mAdditionalView ?? MainView);
            if (mShownRows.Count == 0)
            {
                return;
            }
            int current = Math.Max(0, mShownRows.IndexOf(view.SelectedRow));
            int halfScreen = Math.Max(1, view.DisplayedRowCount(false) / 2);
            TraceRow target = null;
            switch (e.NavigationTarget)
            {
                case NavigatonTarget.eOldestEvent: target = mShownRows[0]; break;
                case NavigatonTarget.eNewestEvent: target = mShownRows[mShownRows.Count - 1]; break;
                case NavigatonTarget.eMoveUp50: target = mShownRows[Math.Max(0, current - halfScreen)]; break;
                case NavigatonTarget.eMoveDown50: target = mShownRows[Math.Min(mShownRows.Count - 1, current + halfScreen)]; break;
                case NavigatonTarget.eUserDefinedTimestamp:
                    target = mShownRows[0];
                    foreach (TraceRow row in mShownRows)
                    {
                        if (Math.Abs(row.TimeNS - e.TargetTimeNS) < Math.Abs(target.TimeNS - e.TargetTimeNS))
                        {
                            target = row;
                        }
                    }
                    break;
            }
            if (target != null)
            {
                view.SelectRow(target);
            }
        }

        #endregion

        #region helpers

        private TraceRow NextRow(int kind, string name, string verdict, string comment)
        {
            mTimeNS += 12500000 + 1000000 * (mRows.Count % 7);
            return new TraceRow(mTimeNS, kind, name, verdict, comment);
        }

        private void Resume()
        {
            mPaused = false;
            if (mPending.Count > 0)
            {
                mRows.AddRange(mPending);
                mPending.Clear();
                RefreshRows();
                Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eMainBufferTimestamp));
            }
        }

        private void UpdateToolbar()
        {
            Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eToolbar));
        }

        private static void SetRange(BufferRangeEventArgs e, IList<TraceRow> rows)
        {
            long oldest = long.MaxValue;
            long newest = 0;
            foreach (TraceRow row in rows)
            {
                oldest = Math.Min(oldest, row.TimeNS);
                newest = Math.Max(newest, row.TimeNS);
            }
            e.OldestTimestampNS = rows.Count > 0 ? oldest : 0;
            e.NewestTimestampNS = newest;
        }

        /// <summary>
        /// The view buffer: the rows the grid displays now.
        /// </summary>
        private static IList<TraceRow> DisplayedRows(TraceRowsView view)
        {
            List<TraceRow> rows = new List<TraceRow>();
            if (view != null && view.Rows.Count > 0)
            {
                int first = Math.Max(0, view.FirstDisplayedScrollingRowIndex);
                int count = Math.Max(1, view.DisplayedRowCount(true));
                for (int i = first; i < Math.Min(view.Rows.Count, first + count); i++)
                {
                    rows.Add(view.Rows[i].Tag as TraceRow);
                }
            }
            return rows;
        }

        private string CellText(TraceRow row, int column)
        {
            switch (column)
            {
                case 0: return row.MarkerID != 0 && !row.MarkerHidden ? row.MarkerName : "";
                case 2: return row.KindName;
                case 3: return row.Name;
                case 4: return row.Verdict;
                case 5: return row.Comment;
                default: return row.TimeNS.ToString();
            }
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // a double click on a cell filters its column to the cell's value (the column filter)
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                mFilterColumn = e.ColumnIndex;
                mFilterValue = CellText(MainView.Rows[e.RowIndex].Tag as TraceRow, e.ColumnIndex);
                RefreshRows();
            }
        }

        private void SetMarker(TraceRow row, int markerID)
        {
            row.MarkerID = markerID;
            row.MarkerName = null;
            row.MarkerHidden = false;
            RefreshRows();
        }

        private TraceRow FindMarker(int markerID)
        {
            return mRows.Find(delegate(TraceRow row) { return row.MarkerID == markerID; });
        }

        private TraceRow NextMarker(TraceRow from, int direction)
        {
            int index = from != null ? mShownRows.IndexOf(from) : (direction > 0 ? -1 : mShownRows.Count);
            for (int i = index + direction; i >= 0 && i < mShownRows.Count; i += direction)
            {
                if (mShownRows[i].MarkerID != 0 && !mShownRows[i].MarkerHidden)
                {
                    return mShownRows[i];
                }
            }
            return null;
        }

        private void CopySelection()
        {
            StringBuilder text = new StringBuilder();
            List<DataGridViewRow> lines = new List<DataGridViewRow>();
            foreach (DataGridViewRow line in MainView.SelectedRows)
            {
                lines.Add(line);
            }
            lines.Sort(delegate(DataGridViewRow a, DataGridViewRow b) { return a.Index.CompareTo(b.Index); });
            foreach (DataGridViewRow line in lines)
            {
                List<string> cells = new List<string>();
                foreach (DataGridViewCell cell in line.Cells)
                {
                    cells.Add(Convert.ToString(cell.Value));
                }
                text.AppendLine(string.Join("\t", cells.ToArray()));
            }
            CopiedText = text.ToString();
            if (CopiedText.Length > 0)
            {
                try
                {
                    Clipboard.SetText(CopiedText);
                }
                catch (Exception ex)
                {
                    HostApplication.Write("Clipboard: " + ex.Message);
                }
            }
        }

        private void ShowFieldChooser()
        {
            ContextMenuStrip chooser = new ContextMenuStrip();
            foreach (DataGridViewColumn column in MainView.Columns)
            {
                DataGridViewColumn target = column;
                ToolStripMenuItem item = new ToolStripMenuItem(column.HeaderText);
                item.Checked = column.Visible;
                item.Click += delegate { target.Visible = !target.Visible; };
                chooser.Items.Add(item);
            }
            chooser.Show(MainView, MainView.PointToClient(Cursor.Position));
        }

        private static string PromptText(string title, string value)
        {
            using (Form prompt = new Form())
            {
                prompt.Text = title;
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterParent;
                prompt.ClientSize = new Size(320, 70);
                TextBox box = new TextBox();
                box.Text = value;
                box.SetBounds(10, 10, 300, 20);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(235, 38, 75, 23);
                prompt.Controls.Add(box);
                prompt.Controls.Add(ok);
                prompt.AcceptButton = ok;
                return prompt.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }

        #endregion
    }
}
