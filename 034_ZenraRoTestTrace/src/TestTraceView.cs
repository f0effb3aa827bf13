/*
 * Hosts one or two trace output views and an optional side explorer panel inside a user control,
 * and turns toolbar, context-menu and splitter actions into commands for a shared controller. The
 * constructor subscribes to controller events and restores splitter state from the controller's
 * GUI configuration. OnLoad orders the docked children and builds the explorer area, and
 * OnHandleDestroyed writes the state back and tears the nested views down. The main output view
 * must be supplied through AdviseMainTraceView before an additional view can open. The additional
 * view moves between a right-docked and a bottom-docked splitter and keeps its size as a fraction
 * of the shared space, while analysis filters are cached from the controller's filter service and
 * mirrored into toolbar check states after every change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Vector.Common.Forms;
using JaldaNex.TraceFilterService;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Visualize the trace content bound to specific application in CANoe.
    /// </summary>
    internal partial class TestTraceView : UserControl
    {
        /// <summary>
        /// Minimum explorer width in pixels: it seeds mLeftExplorerWidth, is the floor applied
        /// whenever the explorer is docked left, and through the constructor becomes the control's
        /// minimum width.
        /// </summary>
        private const int DefaultExplorerAreaWidth = 100;
        /// <summary>
        /// Starting value for mBottomExplorerHeight, used until RestoreSerializedData replaces it
        /// with the stored configuration value.
        /// </summary>
        private const int DefaultExplorerAreaHeight = 30;
        /// <summary>
        /// Message code compared in WndProc; when the control's window receives it, the controller
        /// is told that the trace window was activated.
        /// </summary>
        private const int WM_FOCUS = 0x0007;

        /// <summary>
        /// Shared controller that receives every dispatched command and raises the update events
        /// handled below; it is set once in the constructor.
        /// </summary>
        private TestTraceViewController mTestTraceViewController;
        /// <summary>
        /// Main output view, created in AdviseMainTraceView and disposed in CloseMainTraceView; it
        /// is null before advising and after teardown, so every use is null-checked.
        /// </summary>
        private TraceOutputView mMainOutputView;
        /// <summary>
        /// Backing field for AdditionalOutputView; null while no additional view exists, which is
        /// how the buffer, sizing and context-menu code tells whether one is open.
        /// </summary>
        private TraceOutputView mAdditionalOutputView;

        //currently left side only
        private TestTraceExplorerPanel mTraceExplorer;
        /// <summary>
        /// Last known explorer width, updated when the user drags the vertical splitter and stored
        /// into the GUI configuration; ShowTraceExplorerArea raises it to at least
        /// DefaultExplorerAreaWidth before using it.
        /// </summary>
        private int mLeftExplorerWidth = DefaultExplorerAreaWidth;
        /// <summary>
        /// Stored as the horizontal splitter position in the GUI configuration; it changes only
        /// when Splitter_SplitterMoved takes its else branch, otherwise the restored value is
        /// written back unchanged.
        /// </summary>
        private int mBottomExplorerHeight = DefaultExplorerAreaHeight;

        //additional output view
        private double mAdditionalOutputViewRelation = 0.5; //between additional output view and main output view 0.0 to 1.0
        /// <summary>
        /// Orientation of the additional view, true for right-docked. It is set only in
        /// OpenTraceAdditionalView and is not cleared on close, so a later mouse expand reopens the
        /// view in the last orientation used.
        /// </summary>
        private bool mAdditionalOutputViewIsVertical = true;

        //Analysis filter handling
        private class AnalysisFilterType
        {
            /// <summary>
            /// Indexes into the Filters list of the first analysis filter group;
            /// UpdateToolbarFilterButtons and EnableAnalysisFilter read and write the filters by
            /// these positions.
            /// </summary>
            public const int TestSteps = 0;
            public const int TestStepsOnlyFailed = 1;
            public const int Commands = 2;
            public const int Wait = 3;
            /// <summary>
            /// Minimum number of filters the first group must contain before the toolbar reads or
            /// changes any of them; with fewer, both UpdateToolbarFilterButtons and
            /// EnableAnalysisFilter leave everything as it is.
            /// </summary>
            public static int Count
            {
                get { return 4; }
            }
        }

        /// <summary>
        /// Cache of the filter service's analysis filter groups, cleared and refilled by
        /// UpdateAnalysisFilters; only element 0 is ever read.
        /// </summary>
        private List<AnalysisFilterGroupData> mAnalysisFilterGroupData = new List<AnalysisFilterGroupData>();

        public TestTraceViewController TestTraceViewController
        {
            get
            {
                return mTestTraceViewController;
            }
        }

        /// <summary>
        /// Returns the field directly, so it is null until something reads the private
        /// TraceExplorerPanel property, which is the one that creates the panel.
        /// </summary>
        public TestTraceExplorerPanel TestTraceExplorerPanel
        {
            get
            {
                return mTraceExplorer;
            }
        }

        /// <summary>
        /// Event subscriptions are made before InitializeComponent and removed again in Dispose.
        /// The MinimumSize width uses the default explorer width because RestoreSerializedData runs
        /// only afterwards; the minimum height is four toolbar heights, for example 100 pixels for
        /// a 25-pixel toolbar.
        /// </summary>
        internal TestTraceView(TestTraceViewController traceViewController)
        {
            mTestTraceViewController = traceViewController;
            mTestTraceViewController.SerializeData += new EventHandler(mTraceViewController_SerializeData);
            mTestTraceViewController.ToolbarUpdateRequired += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            mTestTraceViewController.ExplorerUpdateRequired += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ExplorerUpdateRequired);
            mTestTraceViewController.SearchTextChanged += new EventHandler(mTraceViewController_SearchTextChanged);
            mTestTraceViewController.AnalyseBufferTimestampChanged += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_AnalyseBufferTimestampChanged);
            mTestTraceViewController.BufferStatusChanged += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_BufferStatusChanged);
            mTestTraceViewController.AdditionalViewStateChanged += new EventHandler(mTraceViewController_AdditionalViewStateChanged);
            // The host application may be absent; then the pause button is not re-enabled on
            // measurement start and help requests are ignored.
            if (mTestTraceViewController.TraceHostApplication != null)
            {
                mTestTraceViewController.TraceHostApplication.MeasurementStarted += new EventHandler(TraceHostApplication_MeasurementStarted);
            }

            InitializeComponent();
            this.MinimumSize = new Size(mLeftExplorerWidth, 4 * mMainToolStrip.Height);
            this.Text = "Test Trace";
            // Restoring here only sets fields and the splitter's Expanded flag; the explorer panel
            // itself is built later by InitializeExplorerArea in OnLoad.
            RestoreSerializedData();
        }

        /// <summary>
        /// Creates the explorer panel on first access and adds it to Controls, so reading this
        /// property has a side effect; code that must not create the panel checks mTraceExplorer
        /// instead, as UpdateTraceExplorerToolbar and DisposeNestedControls do.
        /// </summary>
        private TestTraceExplorerPanel TraceExplorerPanel
        {
            get
            {
                if (mTraceExplorer == null)
                {
                    mTraceExplorer = new TestTraceExplorerPanel(mTestTraceViewController);
                    // After adding, the toolbar is moved to the last child index; docked children
                    // are laid out from the highest index down, so the toolbar keeps first claim
                    // on its edge ahead of the new panel.
                    this.Controls.Add(mTraceExplorer);
                    //bring the toolbar in front of the output view, the toolbar is intentionally underneath
                    this.Controls.SetChildIndex(mMainToolStrip, this.Controls.Count - 1);
                }

                return mTraceExplorer;
            }
        }

        /// <summary>
        /// Same lazy creation and toolbar reordering as TraceExplorerPanel; any read, including the
        /// ones in AdviseAdditionalTraceView and OpenTraceAdditionalView, creates the view if it is
        /// missing.
        /// </summary>
        private TraceOutputView AdditionalOutputView
        {
            get
            {
                if (mAdditionalOutputView == null)
                {
                    mAdditionalOutputView = new TraceOutputView(mTestTraceViewController, this);
                    this.Controls.Add(AdditionalOutputView);
                    //bring the toolbar in front of the output view, the toolbar is intentionally underneath
                    this.Controls.SetChildIndex(mMainToolStrip, this.Controls.Count - 1);
                }
              
                return mAdditionalOutputView;
            }
        }

        /// <summary>
        /// Provides the native trace view to nested toolstrip and statusbar of outer trace view.
        /// </summary>
        /// <param name="nestedControl">The native control provided by Fusion.</param>
        internal void AdviseMainTraceView(Control nestedControl)
        {
            // A second call is ignored, so the first nested control stays attached and later ones
            // are not added.
            if (mMainOutputView != null) { return; }

            //dynamic width of split column requires more space
            mMainOutputView = new TraceOutputView(mTestTraceViewController, this);
            mMainOutputView.Dock = DockStyle.Fill;
            this.Controls.Add(mMainOutputView);
            // Index 0 is the front of the z-order, which a Fill-docked control needs so it is laid
            // out last and takes only the space the toolbar, splitters, explorer and additional
            // view leave.
            this.Controls.SetChildIndex(mMainOutputView, 0); //set to back z-order
            // The shared context menu is attached to the nested control so that right-clicks
            // inside it raise mContextMenuStrip_Opening, which rebuilds the menu from a hit test.
            nestedControl.ContextMenuStrip = mContextMenuStrip;
            mMainOutputView.AddNestedControl(nestedControl);
        }

        /// <summary>
        /// Remove the native trace view from nested toolstrip and statusbar of outer trace view.
        /// </summary>
        internal void UnadviseMainTraceView()
        {
            // Only detaches the nested control; the output view stays in Controls until
            // CloseMainTraceView disposes it.
            if (mMainOutputView != null)
            {
                mMainOutputView.UnadviseNativeNestedControl();
            }
        }

        /// <summary>
        /// Provides the native trace view to nested toolstrip and statusbar of outer trace view.
        /// </summary>
        /// <param name="additionalView">The native control provided by Fusion.</param>
        internal void AdviseAdditionalTraceView(Control additionalView)
        {
            // The property read below creates the additional output view on demand, so this can
            // run before any additional-view splitter has been opened.
            additionalView.ContextMenuStrip = mContextMenuStrip;
            
            AdditionalOutputView.AddNestedControl(additionalView);
            // The timestamp refresh and the size adjustment run after attaching so the new nested
            // control starts with the current buffer timestamp and the stored size ratio.
            AdditionalOutputView.OnAnalyseBufferTimestampChanged();
            AdjustAdditionalOutputViewSize();
        }

        /// <summary>
        /// Remove the native trace view from nested toolstrip and statusbar of outer trace view.
        /// </summary>
        internal void UnadviseAdditionalTraceView()
        {
            // Only detaches the nested control; the additional view is disposed later through
            // CloseAdditionalTraceView.
            if (mAdditionalOutputView != null)
            {
                mAdditionalOutputView.UnadviseNativeNestedControl();
            }
        }

        /// <summary>
        /// Expands the explorer if it is collapsed, switches it to the requested content and then
        /// syncs the toolbar check states; unlike ToggleTraceExplorerContent it never collapses the
        /// explorer.
        /// </summary>
        internal void OpenTraceExplorerContent(TraceExplorerContent newContent)
        {
            OpenTraceExplorer();
            TraceExplorerPanel.OpenExplorerView(newContent);
            UpdateTraceExplorerToolbar();
        }

        /// <summary>
        /// Keeps the additional view at its stored fraction of the available space whenever the
        /// control is resized.
        /// </summary>
        private void TraceView_Resize(object sender, EventArgs e)
        {
            AdjustAdditionalOutputViewSize();
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so normal focus processing is complete before the
            // controller is notified.
            base.WndProc(ref m);
            if (m.Msg == WM_FOCUS)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.TraceWindowActivated));
            }
        }               

        /// <summary>
        /// The controller is told the main view is opening once a window handle exists, then the
        /// cached analysis filters are refreshed so the toolbar reflects the filter service from
        /// the start.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (mTestTraceViewController != null)
            {
                mTestTraceViewController.OnMainViewOpening();
            }

            UpdateAnalysisFilters();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // State is stored before the nested controls are disposed, while the splitter still
            // reports its expanded flag and mLeftExplorerWidth still holds the last width.
            StoreSerializedData();
            DisposeNestedControls();
        }
        
        /// <summary>
        /// Lets the controller request a save of the splitter state at times other than handle
        /// destruction.
        /// </summary>
        private void mTraceViewController_SerializeData(Object sender, EventArgs e)
        {
            StoreSerializedData();
        }

        /// <summary>
        /// A new measurement makes pausing possible and turns marker navigation off;
        /// DoUICommandUpdate sets both again from controller state on the next toolbar update.
        /// </summary>
        private void TraceHostApplication_MeasurementStarted(Object sender, EventArgs e)
        {
            mToolStripButtonPauseResume.Enabled = true;
            mToolStripButtonMarkerNav.Enabled = false;
        }

        /// <summary>
        /// If the controller now forbids the additional view while it is enabled, the view is
        /// closed first; the splitter drop-down is then enabled or disabled to match the new
        /// permission.
        /// </summary>
        private void mTraceViewController_AdditionalViewStateChanged(Object sender, EventArgs e)
        {
            if (mTestTraceViewController.IsAdditionalViewEnabled && !mTestTraceViewController.IsAdditionalViewAllowed)
            {
                CloseAdditionalTraceView();
            }
            mToolStripButtonSplitter.Enabled = mTestTraceViewController.IsAdditionalViewAllowed;
        }

        /// <summary>
        /// Search availability is recomputed on every buffer change, then the event goes to
        /// whichever view owns the buffer; if that view does not exist the notification is dropped.
        /// </summary>
        private void mTraceViewController_BufferStatusChanged(object sender, UIUpdateInfoArgs e)
        {
            EnableSearch();
            
            if (e.MainViewBuffer)
            {
                if (mMainOutputView != null)
                {
                    mMainOutputView.OnBufferStatusChanged();
                }
            }
            else
            {
                if (mAdditionalOutputView != null)
                {
                    mAdditionalOutputView.OnBufferStatusChanged();
                }
            }
        }

        /// <summary>
        /// Routes by e.MainViewBuffer to the main or additional view, with the same silent drop
        /// when that view does not exist.
        /// </summary>
        private void mTraceViewController_AnalyseBufferTimestampChanged(object sender, UIUpdateInfoArgs e)
        {
            if (e.MainViewBuffer)
            {
                if (mMainOutputView != null)
                {
                    mMainOutputView.OnAnalyseBufferTimestampChanged();
                }
            }
            else
            {
                if (mAdditionalOutputView != null)
                {
                    mAdditionalOutputView.OnAnalyseBufferTimestampChanged();
                }
            }
        }

        /// <summary>
        /// After reloading the history, the combo text is set to the first history entry; with an
        /// empty history the current text is left as it is.
        /// </summary>
        private void mTraceViewController_SearchTextChanged(Object sender, EventArgs e)
        {
            SearchTextUpdated();
            if (mToolStripComboBox.Items.Count > 0)
            {
                mToolStripComboBox.Text = mToolStripComboBox.Items[0].ToString();
            }
        }

        private void mTraceViewController_ToolbarUpdateRequired(Object sender, UIUpdateInfoArgs e)
        {
            // Passes false so the toolbar is refreshed from the states the controller already
            // holds, without asking it to recompute them.
            DoUICommandUpdate(false);
        }

        /// <summary>
        /// Only AnalysisFilterChanged is handled; other explorer update commands arriving through
        /// this event are ignored.
        /// </summary>
        private void mTraceViewController_ExplorerUpdateRequired(Object sender, UIUpdateInfoArgs e)
        {
            //update of analysis filters for non CAN adapters
            if (e.ControlCommand == ControlCommand.AnalysisFilterChanged)
            {
                UpdateAnalysisFilters();
            }
        }
        
        /// <summary>
        /// Wired both to the toolbar and to the DropDownItemClicked event of the test-step,
        /// splitter and marker drop-downs, so their sub-items arrive here too; a click on a
        /// drop-down button itself or on a separator matches no branch and does nothing.
        /// </summary>
        private void mMainToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mToolStripButtonPauseResume)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PauseResume));
            }
            else if (e.ClickedItem == mToolStripButtonToggleTimeMode)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ToggleTimeMode));
            }
            else if (e.ClickedItem == mToolStripButtonConfiguration)
            {
                ShowConfigurationDialog();
            }
            else if (e.ClickedItem == mToolStripButtonHorizontalSplitter)
            {
                ShowAdditionalTraceView(ControlCommand.AdditionalOutputHorizontal);
            }
            else if (e.ClickedItem == mToolStripButtonVerticalSplitter)
            {
                ShowAdditionalTraceView(ControlCommand.AdditionalOutputVertical);
            }
            else if (e.ClickedItem == mToolStripButtonSplitterHide)
            {
                ShowAdditionalTraceView(ControlCommand.AdditionalOutputHide);
            }
            else if (e.ClickedItem == mToolStripButtonFindDown)
            {
                // true searches downward from the current position, false upward, as the find-up
                // branch below shows.
                SearchForText(true);
            }
            else if (e.ClickedItem == mToolStripButtonFindUp)
            {
                SearchForText(false);
            }
            else if (e.ClickedItem == mToolStripButtonFilterTeststepsAll)
            {
                EnableAnalysisFilter(ControlCommand.ActivateTeststepsShowAll);
            }
            else if (e.ClickedItem == mToolStripButtonFilterTeststepsOnlyFailed)
            {
                EnableAnalysisFilter(ControlCommand.ActivateTeststepsShowFailed);
            }
            else if (e.ClickedItem == mToolStripButtonFilterTeststepsNone)
            {
                EnableAnalysisFilter(ControlCommand.ActivateTeststepsShowNone);
            }
            else if (e.ClickedItem == mToolStripButtonToggleFilterCommand)
            {
                EnableAnalysisFilter(ControlCommand.ToogleAnalysisFilterCommandos);
            }
            else if (e.ClickedItem == mToolStripButtonToggleFilterWait)
            {
                EnableAnalysisFilter(ControlCommand.ToogleAnalysisFilterWait);
            }
            else if (e.ClickedItem == mToolStripButtonGlobalOptions)
            {               
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GlobalTraceSettingsSelect));
            }
            else if (e.ClickedItem == mToolstripButtonPredefFilter) //either predef. filter or search are visible (merged menu)
            {
                ToggleTraceExplorerContent(TraceExplorerContent.PredefinedFilterView);
            }
            else if (e.ClickedItem == mToolStripButtonSearch)
            {
                ToggleTraceExplorerContent(TraceExplorerContent.SearchView);
            }
            else if (e.ClickedItem == mToolStripButtonGoToMarker)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GoToMarker));
            }
            else if (e.ClickedItem == mToolStripButtonNextMarker)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NextMarker));
            }
            else if (e.ClickedItem == mToolStripButtonPreviousMarker)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PreviousMarker));
            }            
        }

        /// <summary>
        /// Enter in the search box runs a downward search, the same as the find-down button; other
        /// keys are left to normal combo editing.
        /// </summary>
        private void mToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    SearchForText(true);
                    break;
            }
        }

        /// <summary>
        /// Items on the top level of the rebuilt context menu are dispatched by reference
        /// comparison in DispatchMenuItemCommand.
        /// </summary>
        private void ContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //available commands
            if (e.ClickedItem != null)
            {
                DispatchMenuItemCommand(e.ClickedItem);
            }
        }

        /// <summary>
        /// Handler shape for sub-items, which identify themselves only through sender; a sender
        /// that is not a ToolStripItem is ignored.
        /// </summary>
        private void ContextMenu_SubItemClicked(object sender, EventArgs e)
        {            
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                DispatchMenuItemCommand(item);
            }
        }

        /// <summary>
        /// Wired to both DropDown and Leave of the search combo, so the history list is refreshed
        /// just before the list opens and when focus leaves the box.
        /// </summary>
        private void mToolStripComboBox_SearchTextUpdated(object sender, EventArgs e)
        {
            SearchTextUpdated();
        }

        /// <summary>
        /// The menu is emptied and rebuilt on every opening because the same item instances serve
        /// several layouts; mNewMarkerToolStripMenuItem appears in both the output and marker
        /// menus, and mHeaderSeparator3 in both the output and header menus. An unknown hit-test
        /// part cancels the opening so no empty menu appears.
        /// </summary>
        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            mContextMenuStrip.Items.Clear();
            HitTestPart hitTestPart = ShowContextMenuOnHeader();
            e.Cancel = false;
            switch (hitTestPart)
            {
                case HitTestPart.eHeader:
                    UpdateHeaderContextMenu();
                    break;
                case HitTestPart.eOutput:
                    UpdateMainContextMenu();
                    break;
                case HitTestPart.eMarkerColumn:
                    UpdateMarkerContextMenu();
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Only a mouse expand rebuilds the explorer layout, which redocks the panel and restores
        /// its stored width; expansion changes made by code skip that step. The toolbar check
        /// states are synced in every case, including a collapse.
        /// </summary>
        private void Splitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (e.EventSource == eEventSource.Mouse)
            {
                if (e.NewExpandedValue)
                {
                    ShowTraceExplorerArea(ControlCommand.ExplorerLayoutLeft);
                }
            }
            UpdateTraceExplorerToolbar();
        }

        /// <summary>
        /// Remembers the size the user dragged to, so the next ShowTraceExplorerArea and
        /// StoreSerializedData use it; for the vertical splitter the panel width is recorded.
        /// </summary>
        private void Splitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (sender.Equals(mVerticalSplitter))
            {
                mLeftExplorerWidth = TraceExplorerPanel.Size.Width;
            }
            else
            {
                mBottomExplorerHeight = TraceExplorerPanel.Size.Height;
            }
        }

        /// <summary>
        /// The two additional-view splitters are placed right behind the main output view in child
        /// order so they are laid out before it and the fill view takes what remains. This expects
        /// AdviseMainTraceView to have run, because GetChildIndex needs the view to be a child.
        /// DoUICommandUpdate(true) then asks the controller for fresh states.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int outputViewIndex = this.Controls.GetChildIndex(mMainOutputView);
            this.Controls.SetChildIndex(mAdditionalHorizontalViewSplitter, outputViewIndex + 1);
            this.Controls.SetChildIndex(mAdditionalVerticalViewSplitter, outputViewIndex + 2);

            InitializeExplorerArea();
            EnableSearch();
            DoUICommandUpdate(true);   
            UpdateTraceExplorerToolbar();
            Win32Utils.SetWatermark(mToolStripComboBox.ComboBox, ResourcesTrace.SearchTerm);
        }

        /// <summary>
        /// Help is shown only when a host application exists; otherwise the request is ignored.
        /// </summary>
        private void TraceView_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            if (mTestTraceViewController.TraceHostApplication != null)
            {
                mTestTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.TraceOverview);
            }
        }

        /// <summary>
        /// Layout is suspended while the splitter's Expanded flag and both stored sizes are copied
        /// in, so these changes are laid out together on ResumeLayout.
        /// </summary>
        private void RestoreSerializedData()
        {
            this.SuspendLayout();
            mVerticalSplitter.Expanded = mTestTraceViewController.GUIConfiguration.VerticalSplitterExpanded;   
            mLeftExplorerWidth = mTestTraceViewController.GUIConfiguration.VerticalSplitterPos;
            mBottomExplorerHeight = mTestTraceViewController.GUIConfiguration.HorizontalSplitterPos;
            this.ResumeLayout();
        }

        /// <summary>
        /// Inverse of RestoreSerializedData: copies the current width, expanded flag and height
        /// into the controller's GUI configuration object; nothing else is written here.
        /// </summary>
        private void StoreSerializedData()
        {
            mTestTraceViewController.GUIConfiguration.VerticalSplitterPos = mLeftExplorerWidth;
            mTestTraceViewController.GUIConfiguration.VerticalSplitterExpanded = mVerticalSplitter.Expanded;
            mTestTraceViewController.GUIConfiguration.HorizontalSplitterPos = mBottomExplorerHeight;
        }

        /// <summary>
        /// Closes the additional view before the main one, then removes the explorer panel and
        /// clears its field so a later read of TraceExplorerPanel would create a new panel.
        /// </summary>
        private void DisposeNestedControls()
        {
            CloseAdditionalTraceView();
            CloseMainTraceView();
            if (mTraceExplorer != null)
            {
                mTraceExplorer.Dispose();
                this.Controls.Remove(mTraceExplorer);
                mTraceExplorer = null;
            }
        }

        /// <summary>
        /// Builds the left explorer layout at load time only when the restored configuration left
        /// the splitter expanded; otherwise the panel stays uncreated until first needed.
        /// </summary>
        private void InitializeExplorerArea()
        {
            if (mVerticalSplitter.Expanded)
            {
                ShowTraceExplorerArea(ControlCommand.ExplorerLayoutLeft);
            }            
        }

        /// <summary>
        /// Maps each context-menu item to an action by reference; the two configuration entries
        /// open the dialog at page indexes 0 and 2, and every other known item becomes a controller
        /// command. Items with no branch, such as separators, do nothing.
        /// </summary>
        private void DispatchMenuItemCommand(ToolStripItem item)
        {
            if (item == mConfigurationToolStripMenuItem)
            {
                OpenConfigurationDialog(0);
            }
            else if (item == mGlobalCursorToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ToggleGlobalCursorActive));
            }
            else if (item == mSortAscendingStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SortAscending));
            }
            else if (item == mSortsDescendingStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SortsDescending));
            }
            else if (item == mResetSortStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ResetSort));
            }
            else if (item == mRestoreSortStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.RestoreSort));
            }            
            else if (item == mColumnWidthStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.AdaptColumnWidth));
            }
            else if (item == mResetColumnFiltersStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ResetColumnFilter));
            }
            else if (item == mFieldChooserToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.FieldChooser));
            }
            else if (item == mColumnsConfToolStripMenuItem)
            {
                OpenConfigurationDialog(2);
            }
            else if (item == mPauseToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PauseResume));
            }
            else if (item == mClearAllToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ClearContent));
            }
            else if (item == mMarkAllToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SelectAll));
            }
            else if (item == mCopyAsTextToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.CopyAsText));
            }
            else if (item == mNewMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NewMarker));
            }
            else if (item == mEditMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.EditMarker));
            }
            else if (item == mGoToMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GoToMarker));
            }
            else if (item == mPreviousMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PreviousMarker));
            }
            else if (item == mNextMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NextMarker));
            }
            else if (item == mRemoveMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.RemoveMarker));
            }
            else if (item == mRemoveAllMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.RemoveAllMarker));
            }
            else if (item == mShowAllMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ShowAllMarker));
            }
            else if (item == mHideMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.HideMarker));
            }
            else if (item == mHideAllMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.HideAllMarker));
            }
            else if (item == mOpenTestDesignToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.EventAction));
            }
           
        } 

        /// <summary>
        /// Replaces the combo's items with the search service's current history list, in the order
        /// the service returns it; without a search service the list is left untouched.
        /// </summary>
        private void SearchTextUpdated()
        {
            if (mTestTraceViewController.TraceSearchService != null)
            {
                //perform no UI command update after search text changed
                List<string> searchTextHistory = new List<string>();
                mTestTraceViewController.TraceSearchService.GetSearchTextHistory(searchTextHistory);
                
                mToolStripComboBox.Items.Clear();
                foreach (string item in searchTextHistory)
                {
                    mToolStripComboBox.Items.Add(item);
                }
            }
        }
            
        /// <summary>
        /// Single funnel through which toolbar, menu and marker actions reach the controller.
        /// </summary>
        private void DispatchControlCommand(ControlCommandEventArgs e)
        {
            mTestTraceViewController.OnControlCommandClicked(e);
        }

        private void ShowConfigurationDialog()
        {
            //on left mouse up the toolstrip item gets captured, capture off before opening dialog
            mMainToolStrip.Capture = false;
            OpenConfigurationDialog(0);
        }

        /// <summary>
        /// Collapses and hides the vertical splitter and detaches the explorer panel from it, so
        /// ShowTraceExplorerArea can redock and resize the panel before reattaching it.
        /// </summary>
        private void CloseExplorerArea()
        {
            mVerticalSplitter.Expanded = false;
            mVerticalSplitter.Visible = false;
            mVerticalSplitter.ExpandableControl = null;
        }

        /// <summary>
        /// Shows and expands mVerticalSplitter, which reveals whatever control
        /// ShowTraceExplorerArea attached to it.
        /// </summary>
        private void OpenExplorerArea(DevComponents.DotNetBar.ExpandableSplitter splitter)
        {
            mVerticalSplitter.Visible = true;
            mVerticalSplitter.Expanded = true;
        }

        /// <summary>
        /// Explorer visibility is taken from the splitter's Expanded flag, not from the panel's
        /// Visible state.
        /// </summary>
        private bool IsExplorerExpanded
        {
            get
            {
                return mVerticalSplitter.Expanded;
            }
        }

        /// <summary>
        /// Clicking the button of the content already shown collapses the explorer; any other case
        /// opens the explorer if needed and switches content. For example, with the search view
        /// expanded, the search button collapses it and the filter button switches to the filter
        /// view.
        /// </summary>
        private void ToggleTraceExplorerContent(TraceExplorerContent newContent)
        {
            //toggle open and close
            if (TraceExplorerPanel.ActiveExplorerContent == newContent && IsExplorerExpanded)
            {
                mVerticalSplitter.Expanded = false;
            }
            else
            {
                OpenTraceExplorer();
                TraceExplorerPanel.OpenExplorerView(newContent);
            }
            UpdateTraceExplorerToolbar();
        }

        /// <summary>
        /// Only rebuilds the explorer layout when it is collapsed, so an open explorer keeps its
        /// current width and content.
        /// </summary>
        private void OpenTraceExplorer()
        {
            if (!mVerticalSplitter.Expanded)
            {
                ShowTraceExplorerArea(ControlCommand.ExplorerLayoutLeft);
            }
        }

        /// <summary>
        /// Skipped until the panel exists, so this never creates it. A button is checked only when
        /// its content is active and the explorer is expanded; with the explorer collapsed both
        /// buttons are unchecked.
        /// </summary>
        private void UpdateTraceExplorerToolbar()
        {
            if (mTraceExplorer != null)
            {
                //update
                bool isExplorerExapandable = IsExplorerExpanded;
                mToolstripButtonPredefFilter.Checked = TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.PredefinedFilterView ? isExplorerExapandable : false;
                mToolStripButtonSearch.Checked = TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.SearchView ? isExplorerExapandable : false;
            }
        }

        /// <summary>
        /// Hide only collapses the splitter and keeps the panel attached. Left detaches the panel,
        /// docks it left, sets its width to the stored width raised to at least
        /// DefaultExplorerAreaWidth (a stored 60 becomes 100), reattaches and expands the splitter,
        /// then resizes the additional view because the explorer now takes width from it. Other
        /// commands are ignored.
        /// </summary>
        private void ShowTraceExplorerArea(ControlCommand command)
        {
            if (command == ControlCommand.ExplorerLayoutHide)
            {
                mVerticalSplitter.Expanded = false;
            }
            else if (command == ControlCommand.ExplorerLayoutLeft)
            {
                CloseExplorerArea();                
                TraceExplorerPanel.Dock = DockStyle.Left;                
                if (mLeftExplorerWidth < DefaultExplorerAreaWidth)
                {
                    mLeftExplorerWidth = DefaultExplorerAreaWidth;
                }
                TraceExplorerPanel.Size = new Size(mLeftExplorerWidth, TraceExplorerPanel.Size.Height);
                mVerticalSplitter.ExpandableControl = TraceExplorerPanel;
                OpenExplorerArea(mVerticalSplitter);
                AdjustAdditionalOutputViewSize();
            }
        }

        /// <summary>
        /// Needs the main view, because the new view's starting size is taken from it. The view
        /// gets zero size along its docking axis, right-docked for the vertical splitter and
        /// bottom-docked otherwise, and is placed one child index behind the splitter so it docks
        /// at the edge with the splitter beside it; its real size comes later from
        /// AdjustAdditionalOutputViewSize.
        /// </summary>
        private void OpenTraceAdditionalView(DevComponents.DotNetBar.ExpandableSplitter splitter)
        {
            if (mMainOutputView == null) { return; }
            splitter.ExpandableControl = AdditionalOutputView;
            splitter.Visible = true;
            splitter.Expanded = true;

            mAdditionalOutputViewIsVertical = (splitter.Equals(mAdditionalVerticalViewSplitter));
            if (mAdditionalOutputViewIsVertical)
            {
                AdditionalOutputView.Size = new Size(0, mMainOutputView.Height);
                AdditionalOutputView.Dock = DockStyle.Right;                
            }
            else
            {
                AdditionalOutputView.Size = new Size(mMainOutputView.Width, 0);
                AdditionalOutputView.Dock = DockStyle.Bottom;
            }
            this.Controls.SetChildIndex(AdditionalOutputView, this.Controls.GetChildIndex(splitter) + 1);
        }

        /// <summary>
        /// True when either additional-view splitter is expanded; CloseAdditionalTraceView uses
        /// this to decide whether anything needs closing.
        /// </summary>
        private bool IsTraceAdditionalViewExpanded
        {
            get
            {
                return mAdditionalHorizontalViewSplitter.Expanded || mAdditionalVerticalViewSplitter.Expanded;
            }
        }

        /// <summary>
        /// Reacts only to mouse clicks on the splitter; Expanded changes made in code by the open
        /// and close methods also raise this event and must not reopen or close the view again. A
        /// mouse expand reopens in the remembered orientation, which may belong to the other
        /// splitter.
        /// </summary>
        private void mAdditionalHorizontalViewSplitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (e.EventSource == eEventSource.Mouse)
            {
                if (e.NewExpandedValue)
                {
                    OpenAdditionalTraceView();
                }
                else
                {
                    CloseAdditionalTraceView(mAdditionalHorizontalViewSplitter);
                }
            }
        }

        /// <summary>
        /// Mirror of the horizontal handler for the right-docked splitter; a mouse collapse closes
        /// and disposes the view through this splitter.
        /// </summary>
        private void mAdditionalVerticalViewSplitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (e.EventSource == eEventSource.Mouse)
            {
                if (e.NewExpandedValue)
                {
                    OpenAdditionalTraceView();
                }
                else
                {
                    CloseAdditionalTraceView(mAdditionalVerticalViewSplitter);
                }
            }
        }

        /// <summary>
        /// Picks the splitter by the remembered orientation and acts only if one of the splitters
        /// is expanded, so calling it with nothing open does nothing.
        /// </summary>
        private void CloseAdditionalTraceView()
        {
            if (IsTraceAdditionalViewExpanded)
            {
                if (mAdditionalOutputViewIsVertical)
                {
                    CloseAdditionalTraceView(mAdditionalVerticalViewSplitter);
                }
                else
                {
                    CloseAdditionalTraceView(mAdditionalHorizontalViewSplitter);
                }
            }
        }

        /// <summary>
        /// The controller is notified before the view is disposed, and the field is cleared so
        /// later null checks see no main view.
        /// </summary>
        private void CloseMainTraceView()
        {
            if (mMainOutputView != null)
            {
                mTestTraceViewController.OnMainViewClosing();
                mMainOutputView.Dispose();
                mMainOutputView = null;
            }
        }

        /// <summary>
        /// Does nothing unless the controller reports the additional view as enabled. Otherwise the
        /// splitter is collapsed, hidden and detached, the view is disposed after the controller's
        /// closing notification, and AdditionalOutputHide is sent to the controller.
        /// </summary>
        private void CloseAdditionalTraceView(DevComponents.DotNetBar.ExpandableSplitter splitter)
        {
            if (mTestTraceViewController.IsAdditionalViewEnabled)
            {
                splitter.Expanded = false;
                splitter.Visible = false;
                splitter.ExpandableControl = null;
                
                if (mAdditionalOutputView != null)
                {
                    mTestTraceViewController.OnAdditionalViewClosing();                    
                    mAdditionalOutputView.Dispose();
                    mAdditionalOutputView = null;
                }
                mTestTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.AdditionalOutputHide));
            }
        }

        /// <summary>
        /// Moves the existing additional view from the source to the destination splitter without
        /// disposing it, so its nested control stays attached and mAdditionalOutputViewRelation is
        /// kept; a fresh open from nothing would reset the ratio to 0.5.
        /// </summary>
        private void ReassignAdditionalTraceView(DevComponents.DotNetBar.ExpandableSplitter sSplitter, DevComponents.DotNetBar.ExpandableSplitter dSplitter)
        {
            if (mTestTraceViewController.IsAdditionalViewEnabled)
            {
                sSplitter.Expanded = false;
                sSplitter.Visible = false;
                sSplitter.ExpandableControl = null;
                if (mAdditionalOutputView != null)
                {                    
                    OpenTraceAdditionalView(dSplitter);
                    AdjustAdditionalOutputViewSize();
                }
            }
        }

        /// <summary>
        /// Reopens in the last used orientation, and only when that orientation's splitter is
        /// collapsed.
        /// </summary>
        private void OpenAdditionalTraceView()
        {
            if (!mAdditionalVerticalViewSplitter.Expanded && mAdditionalOutputViewIsVertical)
            {
                ShowAdditionalTraceView(ControlCommand.AdditionalOutputVertical);
            }
            else if (!mAdditionalHorizontalViewSplitter.Expanded && !mAdditionalOutputViewIsVertical)
            {
                ShowAdditionalTraceView(ControlCommand.AdditionalOutputHorizontal);
            }
        }

        /// <summary>
        /// Requesting the orientation already shown returns early and sends nothing. Switching from
        /// the other orientation moves the view and keeps its size ratio, while opening from
        /// nothing resets the ratio to 0.5; in both cases the orientation command is then sent to
        /// the controller.
        /// </summary>
        private void ShowAdditionalTraceView(ControlCommand command)
        {
            if (command == ControlCommand.AdditionalOutputHide)
            {
                CloseAdditionalTraceView();
            }
            else if (command == ControlCommand.AdditionalOutputVertical)
            {
                if (mAdditionalVerticalViewSplitter.Expanded) { return; }
                if (mAdditionalHorizontalViewSplitter.Expanded)
                {
                    ReassignAdditionalTraceView(mAdditionalHorizontalViewSplitter, mAdditionalVerticalViewSplitter);
                }
                //if both were hidden
                else
                {
                    mAdditionalOutputViewRelation = 0.5;
                    OpenTraceAdditionalView(mAdditionalVerticalViewSplitter);
                }
                mTestTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(command));
            }
            else if (command == ControlCommand.AdditionalOutputHorizontal)
            {
                if (mAdditionalHorizontalViewSplitter.Expanded) { return; }
                if (mAdditionalVerticalViewSplitter.Expanded)
                {
                    ReassignAdditionalTraceView(mAdditionalVerticalViewSplitter, mAdditionalHorizontalViewSplitter);
                }
                //if both were hidden
                else
                {
                    mAdditionalOutputViewRelation = 0.5;
                    OpenTraceAdditionalView(mAdditionalHorizontalViewSplitter);
                }
                mTestTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(command));
            }
        }

        /// <summary>
        /// Builds the output-area menu, then asks the controller for the state of six commands and
        /// applies only what it reports; items not queried, such as configuration and clear all,
        /// keep their last state. The global cursor item is enabled only while no measurement runs
        /// and pause only while one does, whatever Enabled flag is reported.
        /// </summary>
        private void UpdateMainContextMenu()
        {
            mContextMenuStrip.Items.AddRange(new ToolStripItem[] 
            { 
                mConfigurationToolStripMenuItem, 
                toolStripMenuItem6, 
                mPauseToolStripMenuItem, 
                mClearAllToolStripMenuItem, 
                toolStripMenuItem7,
                mNewMarkerToolStripMenuItem,
                mHeaderSeparator3,
                mMarkAllToolStripMenuItem,
                mCopyAsTextToolStripMenuItem,
                mMainSeparator1,
                mOpenTestDesignToolStripMenuItem,
                mMainSeparator2,
                mGlobalCursorToolStripMenuItem,
            }); 
            
            UpdateCommandUIArgs updateUIArgs = new UpdateCommandUIArgs(  
                ControlCommand.ToggleGlobalCursorActive,
                ControlCommand.PauseResume, 
                ControlCommand.SelectAll,
                ControlCommand.CopyAsText,
                ControlCommand.NewMarker,
                ControlCommand.EventAction );
            mTestTraceViewController.OnUpdateUICommand(updateUIArgs);

            //show available commands only
            foreach (CommandUI commandUI in updateUIArgs.CommandUIs)
            {
                if (commandUI.ControlCommand == ControlCommand.ToggleGlobalCursorActive)
                {
                    mMainSeparator1.Visible = commandUI.Visible;
                    mGlobalCursorToolStripMenuItem.Visible = commandUI.Visible;
                    mGlobalCursorToolStripMenuItem.Enabled = !mTestTraceViewController.MeasurementRunning;
                    mGlobalCursorToolStripMenuItem.Checked = commandUI.Checked;
                }
                else if (commandUI.ControlCommand == ControlCommand.PauseResume)
                {
                    mPauseToolStripMenuItem.Enabled = mTestTraceViewController.MeasurementRunning;
                    mPauseToolStripMenuItem.Checked = commandUI.Checked;
                }
                else if (commandUI.ControlCommand == ControlCommand.SelectAll)
                {
                    mMarkAllToolStripMenuItem.Enabled = commandUI.Enabled;
                }
                else if (commandUI.ControlCommand == ControlCommand.CopyAsText)
                {
                    mCopyAsTextToolStripMenuItem.Enabled = commandUI.Enabled;
                }
                else if (commandUI.ControlCommand == ControlCommand.NewMarker)
                {
                    mNewMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mNewMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.EventAction)
                {
                    mOpenTestDesignToolStripMenuItem.Enabled = commandUI.Enabled;                    
                    mOpenTestDesignToolStripMenuItem.Visible = commandUI.Visible;
                    mMainSeparator2.Visible = commandUI.Visible;
                }
            }
        }

        /// <summary>
        /// Builds the marker-column menu. The Show marker entry's sub-items are filled by the
        /// controller with ShowMarker_Click attached, and Show all follows the same reported state;
        /// separators 1 and 3 follow the visibility of the group below them, while separators 2 and
        /// 4 keep their last state.
        /// </summary>
        private void UpdateMarkerContextMenu()
        {
            mContextMenuStrip.Items.AddRange(new ToolStripItem[] 
            { 
                mNewMarkerToolStripMenuItem, 
                mEditMarkerToolStripMenuItem,
                mMarkerSeparator1,
                mGoToMarkerToolStripMenuItem,
                mNextMarkerToolStripMenuItem,
                mPreviousMarkerToolStripMenuItem,
                mMarkerSeparator2,
                mRemoveMarkerToolStripMenuItem,
                mRemoveAllMarkerToolStripMenuItem,
                mMarkerSeparator3,
                mShowMarkerToolStripMenuItem,
                mShowAllMarkerToolStripMenuItem,
                mMarkerSeparator4,
                mHideMarkerToolStripMenuItem,
                mHideAllMarkerToolStripMenuItem 
            }); 

            UpdateCommandUIArgs updateUIArgs = new UpdateCommandUIArgs( 
                ControlCommand.NewMarker, 
                ControlCommand.EditMarker,
                ControlCommand.GoToMarker,
                ControlCommand.NextMarker,
                ControlCommand.PreviousMarker,
                ControlCommand.RemoveMarker,
                ControlCommand.RemoveAllMarker,
                ControlCommand.ShowMarker,
                ControlCommand.HideMarker,
                ControlCommand.HideAllMarker);
            mTestTraceViewController.OnUpdateUICommand(updateUIArgs);

            //show available commands only
            foreach (CommandUI commandUI in updateUIArgs.CommandUIs)
            {
                if (commandUI.ControlCommand == ControlCommand.NewMarker)
                {
                    mNewMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mNewMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.EditMarker)
                {
                    mEditMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mEditMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.GoToMarker)
                {
                    mGoToMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mGoToMarkerToolStripMenuItem.Visible = commandUI.Visible;
                    mMarkerSeparator1.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.NextMarker)
                {
                    mNextMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mNextMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.PreviousMarker)
                {
                    mPreviousMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mPreviousMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.RemoveMarker)
                {
                    mRemoveMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mRemoveMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.RemoveAllMarker)
                {
                    mRemoveAllMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mRemoveAllMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.HideMarker)
                {
                    mHideMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mHideMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.ShowMarker)
                {
                    mTestTraceViewController.OnUpdateDropDownItems(mShowMarkerToolStripMenuItem, ControlCommand.ShowMarker, ShowMarker_Click, commandUI.Visible, commandUI.Enabled);
                    mShowAllMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mShowAllMarkerToolStripMenuItem.Visible = commandUI.Visible;
                    mMarkerSeparator3.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.HideAllMarker)
                {
                    mHideAllMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mHideAllMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
            }
        }

        /// <summary>
        /// Builds the column-header menu; column width, field chooser and columns configuration are
        /// not queried, so they keep whatever state they had, and the two sort directions are only
        /// enabled or disabled, never hidden.
        /// </summary>
        private void UpdateHeaderContextMenu()
        {
            mContextMenuStrip.Items.AddRange(new ToolStripItem[] 
            {                    
                mSortAscendingStripMenuItem,
                mSortsDescendingStripMenuItem,
                mResetSortStripMenuItem,
                mRestoreSortStripMenuItem,
                mHeaderSeparator1,
                mColumnWidthStripMenuItem,
                mHeaderSeparator2,
                mResetColumnFiltersStripMenuItem,
                mHeaderSeparator3,
                mFieldChooserToolStripMenuItem,
                mColumnsConfToolStripMenuItem,
            }); 

            UpdateCommandUIArgs updateUIArgs = new UpdateCommandUIArgs(
                ControlCommand.SortAscending,
                ControlCommand.SortsDescending,
                ControlCommand.ResetSort ,
                ControlCommand.RestoreSort,
                ControlCommand.ResetColumnFilter
                );
            mTestTraceViewController.OnUpdateUICommand(updateUIArgs);

            //show available commands only
            foreach (CommandUI commandUI in updateUIArgs.CommandUIs)
            {
                if (commandUI.ControlCommand == ControlCommand.SortAscending)
                {
                    mSortAscendingStripMenuItem.Enabled = commandUI.Enabled;
                }
                else if (commandUI.ControlCommand == ControlCommand.SortsDescending)
                {
                    mSortsDescendingStripMenuItem.Enabled = commandUI.Enabled;
                }
                else if (commandUI.ControlCommand == ControlCommand.ResetSort)
                {
                    mResetSortStripMenuItem.Enabled = commandUI.Enabled;
                    mResetSortStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.RestoreSort)
                {
                    mRestoreSortStripMenuItem.Enabled = commandUI.Enabled;
                    mRestoreSortStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.ResetColumnFilter)
                {
                    mResetColumnFiltersStripMenuItem.Enabled = commandUI.Enabled;
                }
            }
        }

        /// <summary>
        /// Asks the controller which part of a view is under the mouse. The main view is tried
        /// first, and only when the mouse is inside its client area; if that yields no known part,
        /// the additional view is asked with its own mouse position and no bounds check. The
        /// controller fills HitTestTracePart, and eUnknownPart comes back when neither answers.
        /// </summary>
        private HitTestPart ShowContextMenuOnHeader()
        {
            HitTestPart hitTestTracePart = HitTestPart.eUnknownPart;
            ContextMenuPosArgs mainOutputHeaderArgs;

            if (mMainOutputView != null)
            {
                if (mMainOutputView.ClientRectangle.Contains(mMainOutputView.CurrentMousePosition))
                {
                    mainOutputHeaderArgs = new ContextMenuPosArgs(mMainOutputView.CurrentMousePosition, ControlCommand.MainContextMenu, true );
                    mTestTraceViewController.OnShowMainContextMenu(mainOutputHeaderArgs);
                    hitTestTracePart = mainOutputHeaderArgs.HitTestTracePart;
                }
            }

            if (hitTestTracePart == HitTestPart.eUnknownPart && mAdditionalOutputView != null)
            {
                ContextMenuPosArgs additionalOutputHeaderArgs = new ContextMenuPosArgs(mAdditionalOutputView.CurrentMousePosition, ControlCommand.MainContextMenu, false);
                mTestTraceViewController.OnShowMainContextMenu(additionalOutputHeaderArgs);
                hitTestTracePart = additionalOutputHeaderArgs.HitTestTracePart;
            }

            return hitTestTracePart;
        }

        /// <summary>
        /// The combo box and both find buttons share one enabled state taken from the controller.
        /// </summary>
        private void EnableSearch()
        {
            bool buttonEnabled = mTestTraceViewController.IsSearchAllowed();
                               
            mToolStripComboBox.Enabled = buttonEnabled;
            mToolStripButtonFindUp.Enabled = buttonEnabled;
            mToolStripButtonFindDown.Enabled = buttonEnabled;
        }

        /// <summary>
        /// true asks the controller to recompute its UI states first, as OnLoad does; false, used
        /// for the controller's own toolbar event, reads the states it already holds. Marker
        /// navigation is hidden when markers are off and enabled separately, and filters and search
        /// are refreshed at the end.
        /// </summary>
        private void DoUICommandUpdate(bool retrieveNewStates)
        {
            if (retrieveNewStates)
            {
                mTestTraceViewController.UpdateUIStates();
            }   
         
            mToolStripButtonPauseResume.Enabled = mTestTraceViewController.MeasurementRunning;            
            mToolStripButtonSplitter.Enabled = mTestTraceViewController.IsAdditionalViewAllowed;

            mToolStripButtonPauseResume.Checked = mTestTraceViewController.IsPaused;
            mToolStripButtonToggleTimeMode.Checked = mTestTraceViewController.IsDiffTimeMode;
            mToolStripButtonMarkerNav.Enabled = mTestTraceViewController.IsMarkerNavigationEnabled;
            mToolStripButtonMarkerNav.Visible = mTestTraceViewController.IsMarkerEnabled;

            UpdateAnalysisFilters();
            EnableSearch();
        }

        /// <summary>
        /// Sends GoToMarker with the chosen item's ID; a sender that is not a TraceMenuItem is
        /// ignored.
        /// </summary>
        private void GoToMarker_Click(object sender, EventArgs e)
        {
            TraceMenuItem item = sender as TraceMenuItem;
            if (item != null)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GoToMarker, item.ItemID));
            }
        }

        /// <summary>
        /// Target of the sub-items the controller builds for the Show marker entry; the item's ID
        /// tells the controller which marker to show.
        /// </summary>
        private void ShowMarker_Click(object sender, EventArgs e)
        {
            TraceMenuItem item = sender as TraceMenuItem;
            if (item != null)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ShowMarker, item.ItemID));
            }
        }

        /// <summary>
        /// Every search re-initialises the service with the combo text and the match-case,
        /// whole-word, marker and keep-selection options from the GUI configuration, then runs in
        /// the given direction and notifies the controller. Without a search service nothing
        /// happens.
        /// </summary>
        private void SearchForText(bool searchDown)
        {
            if (mTestTraceViewController.TraceSearchService != null)
            {
                //on left mouse up the toolstrip item gets captured, capture off before opening dialog
                mMainToolStrip.Capture = false;
                mTestTraceViewController.TraceSearchService.InitTextSearch(mToolStripComboBox.Text, mTestTraceViewController.GUIConfiguration.SearchTextMatchCase, mTestTraceViewController.GUIConfiguration.SearchTextWholeWord, mTestTraceViewController.GUIConfiguration.SearchTextConsiderMarker, mTestTraceViewController.GUIConfiguration.SearchKeepSelection);
                mTestTraceViewController.TraceSearchService.PerformSearch(searchDown);
                //perform update after search button clicked
                mTestTraceViewController.OnToolbarSearchTextChanged();
            }
        }

        /// <summary>
        /// The page index selects the dialog page the controller opens: 0 from the toolbar and main
        /// menu, 2 from the header menu.
        /// </summary>
        private void OpenConfigurationDialog(uint pageIndex)
        {
            mTestTraceViewController.ShowTraceConfigurationDialog(pageIndex);
        }
        
        /// <summary>
        /// These forwarders set MainViewBuffer by comparing the sending view with mMainOutputView
        /// by reference, so any view that is not the main one is reported as the additional buffer.
        /// </summary>
        internal void OnNavigationEnded(NavigationEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTestTraceViewController.OnNavigationEnded(e);
        }

        internal void OnReloadStarted(BufferEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTestTraceViewController.OnReloadStarted(e);
        }

        internal void OnReloadStopped(BufferEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTestTraceViewController.OnReloadStopped(e);
        }

        internal void OnViewBufferRangeRequested(BufferRangeEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTestTraceViewController.OnViewBufferRangeRequested(e);            
        }

        /// <summary>
        /// Passed to the controller as it is, without setting MainViewBuffer.
        /// </summary>
        internal void OnMainBufferRangeRequestd(BufferRangeEventArgs e, TraceOutputView outputView)
        {
            mTestTraceViewController.OnMainBufferRangeRequestd(e);  
        }

        internal void OnBufferRefillStateRequested(BufferRefillStatusEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTestTraceViewController.OnBufferRefillStateRequested(e);  
        }
        
        /// <summary>
        /// Sizes the additional view as mAdditionalOutputViewRelation of the space left after
        /// splitters and explorer. Vertical example: width 1000, splitter 4, expanded explorer 100
        /// plus its splitter 4 leaves 892, and a ratio of 0.5 gives 446. Horizontal example: height
        /// 600 minus toolbar 25 and splitter 4 leaves 571, and 0.5 gives 285, below the cap of 546.
        /// </summary>
        private void AdjustAdditionalOutputViewSize()
        {
            if (mAdditionalOutputView != null)
            {
                if (mAdditionalOutputViewIsVertical)
                {
                    int width = this.Width - mAdditionalVerticalViewSplitter.Width;
                    //if explorer expanded, caution: Do not use TraceExplorerPanel visible state here, it is not expanded if visible is set
                    if (mVerticalSplitter.Expanded)
                    {
                        width -= TraceExplorerPanel.Width + mVerticalSplitter.Width;
                    }
                    // The cap keeps a ratio above 1.0 from exceeding the space; the cast
                    // truncates, so 0.5 of 893 gives 446.
                    int pos = Math.Min((int)(width * mAdditionalOutputViewRelation), width);
                    mAdditionalOutputView.Size = new Size(pos, mAdditionalOutputView.Height);
                }
                else
                {
                    int height = this.Height - mMainToolStrip.Height - mAdditionalHorizontalViewSplitter.Height;
                    // The horizontal cap subtracts one more toolbar height, so with the numbers
                    // above the additional view never exceeds 546 pixels.
                    int pos = Math.Min((int)(height * mAdditionalOutputViewRelation), height - mMainToolStrip.Height);
                    mAdditionalOutputView.Size = new Size(mAdditionalOutputView.Width, pos);
                }
            }
        }

        /// <summary>
        /// Stores the dragged height as a fraction of both views: an additional view of 200 pixels
        /// over a main view of 600 gives 0.25, which every later resize reuses.
        /// </summary>
        private void mAdditionalHorizontalViewSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            mAdditionalOutputViewRelation = (double)mAdditionalOutputView.Height / (mMainOutputView.Height + mAdditionalOutputView.Height);
        }

        /// <summary>
        /// Same for width: an additional view of 300 pixels beside a main view of 900 gives 0.25.
        /// </summary>
        private void mAdditionalVerticalViewSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            mAdditionalOutputViewRelation = (double)mAdditionalOutputView.Width / (mMainOutputView.Width + mAdditionalOutputView.Width);
        }

        /// <summary>
        /// Refreshes only the next and previous entries before the drop-down shows; the go-to entry
        /// keeps its state.
        /// </summary>
        private void mToolStripButtonMarkerNav_DropDownOpening(object sender, EventArgs e)
        {
            UpdateCommandUIArgs updateUIArgs = new UpdateCommandUIArgs(ControlCommand.NextMarker, ControlCommand.PreviousMarker);
            mTestTraceViewController.OnUpdateUICommand(updateUIArgs);

            foreach (CommandUI commandUI in updateUIArgs.CommandUIs)
            {
                if (commandUI.ControlCommand == ControlCommand.NextMarker)
                {
                    mToolStripButtonNextMarker.Enabled = commandUI.Enabled;
                    mToolStripButtonNextMarker.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.PreviousMarker)
                {
                    mToolStripButtonPreviousMarker.Enabled = commandUI.Enabled;
                    mToolStripButtonPreviousMarker.Visible = commandUI.Visible;
                }
            }
        }

        /// <summary>
        /// Checks the entries that match the current splitters; Hide is checked when neither
        /// additional-view splitter is expanded.
        /// </summary>
        private void mToolStripButtonSplitter_DropDownOpening(object sender, EventArgs e)
        {            
            mToolStripButtonHorizontalSplitter.Checked = mAdditionalHorizontalViewSplitter.Expanded;
            mToolStripButtonVerticalSplitter.Checked = mAdditionalVerticalViewSplitter.Expanded;
            mToolStripButtonSplitterHide.Checked = !mAdditionalHorizontalViewSplitter.Expanded && !mAdditionalVerticalViewSplitter.Expanded;
        }

        /// <summary>
        /// Re-applies the cached filter data to the check marks before the test-step menu opens,
        /// without querying the service again.
        /// </summary>
        private void mToolStripButtonToggleFilterTeststeps_DropDownOpening(object sender, EventArgs e)
        {
            UpdateToolbarFilterButtons();
        }

        /// <summary>
        /// Without a filter service the cache is left as it is. Otherwise it is cleared and
        /// refilled; when the service reports failure the method returns with whatever the service
        /// added and the toolbar is not updated.
        /// </summary>
        private void UpdateAnalysisFilters()
        {
            if (mTestTraceViewController.TraceFilterService == null) { return; }
            mAnalysisFilterGroupData.Clear();
            bool supportsBusSpecificFilters = true;         
            
            if (!mTestTraceViewController.TraceFilterService.GetAnalysisFilter(mAnalysisFilterGroupData, out supportsBusSpecificFilters))
            {
                return;
            }
            UpdateToolbarFilterButtons();
        }

        /// <summary>
        /// Translates the first group's filters into toolbar state. OnlyFailed takes precedence
        /// over TestSteps: OnlyFailed enabled checks Only failed; TestSteps alone enabled checks
        /// None; neither enabled checks All. The command and wait buttons are checked when their
        /// filter is disabled, the inverse of Enabled.
        /// </summary>
        private void UpdateToolbarFilterButtons()
        {
            if (mAnalysisFilterGroupData.Count > 0 && mAnalysisFilterGroupData[0].Filters.Count >= AnalysisFilterType.Count)
            {                
                bool showTeststeps = mAnalysisFilterGroupData[0].Filters[AnalysisFilterType.TestSteps].Enabled;
                bool showTeststepsOnlyFailed = mAnalysisFilterGroupData[0].Filters[AnalysisFilterType.TestStepsOnlyFailed].Enabled;
                if (showTeststepsOnlyFailed)
                {
                    mToolStripButtonToggleFilterTeststeps.Image = ResourcesTrace.FilterTestStepFailed;
                    mToolStripButtonFilterTeststepsAll.Checked = false;
                    mToolStripButtonFilterTeststepsOnlyFailed.Checked = true;
                    mToolStripButtonFilterTeststepsNone.Checked = false;
                }
                else if (showTeststeps)
                {
                    mToolStripButtonToggleFilterTeststeps.Image = ResourcesTrace.FilterTestStepHide;
                    mToolStripButtonFilterTeststepsAll.Checked = false;
                    mToolStripButtonFilterTeststepsOnlyFailed.Checked = false;
                    mToolStripButtonFilterTeststepsNone.Checked = true;
                }
                else
                {
                    mToolStripButtonToggleFilterTeststeps.Image = ResourcesTrace.FilterTestStep;
                    mToolStripButtonFilterTeststepsAll.Checked = true;
                    mToolStripButtonFilterTeststepsOnlyFailed.Checked = false;
                    mToolStripButtonFilterTeststepsNone.Checked = false;
                }
                mToolStripButtonToggleFilterCommand.Checked = !mAnalysisFilterGroupData[0].Filters[AnalysisFilterType.Commands].Enabled;
                mToolStripButtonToggleFilterWait.Checked = !mAnalysisFilterGroupData[0].Filters[AnalysisFilterType.Wait].Enabled;
            }
        }

        /// <summary>
        /// Acts only on the first cached group and needs all four filters present. The test-step
        /// choices change two filters inside a SetFilterConditionExchange bracket. The command and
        /// wait toggles pass the button's current Checked value, which is the inverse of Enabled,
        /// so the filter flips: Checked true means disabled, and the call enables it. The cache is
        /// re-read afterwards.
        /// </summary>
        private void EnableAnalysisFilter(ControlCommand command)
        {
            int groupID = 0;
            if (mAnalysisFilterGroupData.Count == 0 || mAnalysisFilterGroupData[0].Filters.Count < AnalysisFilterType.Count)
            {
                return;
            }
            groupID = mAnalysisFilterGroupData[0].ID;
            switch (command)
            {
                case ControlCommand.ActivateTeststepsShowAll:
                    //exchange to avoid two notifications
                    mTestTraceViewController.TraceFilterService.SetFilterConditionExchange(true, true);
                    EnableFilter(groupID, AnalysisFilterType.TestSteps, false);
                    EnableFilter(groupID, AnalysisFilterType.TestStepsOnlyFailed, false);
                    mTestTraceViewController.TraceFilterService.SetFilterConditionExchange(false, true);   
                    break;
                case ControlCommand.ActivateTeststepsShowFailed:
                    mTestTraceViewController.TraceFilterService.SetFilterConditionExchange(true, true);   
                    EnableFilter(groupID, AnalysisFilterType.TestSteps, false);
                    EnableFilter(groupID, AnalysisFilterType.TestStepsOnlyFailed, true);
                    mTestTraceViewController.TraceFilterService.SetFilterConditionExchange(false, true);
                    break;
                case ControlCommand.ActivateTeststepsShowNone:
                    mTestTraceViewController.TraceFilterService.SetFilterConditionExchange(true, true);
                    EnableFilter(groupID, AnalysisFilterType.TestStepsOnlyFailed, false);
                    EnableFilter(groupID, AnalysisFilterType.TestSteps, true);
                    mTestTraceViewController.TraceFilterService.SetFilterConditionExchange(false, true);
                    break;
                case ControlCommand.ToogleAnalysisFilterCommandos:
                    EnableFilter(groupID, AnalysisFilterType.Commands, mToolStripButtonToggleFilterCommand.Checked);
                    break;
                case ControlCommand.ToogleAnalysisFilterWait:
                    EnableFilter(groupID, AnalysisFilterType.Wait, mToolStripButtonToggleFilterWait.Checked);
                    break;                
            }
            UpdateAnalysisFilters();
        }

        /// <summary>
        /// Compares with the cached state and calls the service only on a real change, so clicking
        /// the choice already active sends nothing. The cache itself is not updated here, which is
        /// why EnableAnalysisFilter re-reads it afterwards.
        /// </summary>
        private void EnableFilter(int groupID, int filterType, bool enabled)
        {
            if (mAnalysisFilterGroupData[0].Filters[filterType].Enabled != enabled)
            {
                mTestTraceViewController.TraceFilterService.EnableFilterCondition(groupID, mAnalysisFilterGroupData[0].Filters[filterType].ID, enabled);
            }
        }
    }
}
