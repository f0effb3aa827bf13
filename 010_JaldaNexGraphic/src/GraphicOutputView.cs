/*
 * Hosts a nested display control above a buffer navigator and builds its right-click menu on
 * demand. When the menu opens, the view raises events that let subscribers name the target under
 * the mouse and supply item states. It then merges the graphic-control strip or the marker-bar
 * strip into the shared strip and asks the attached command service for checked and enabled
 * states. Each menu item carries a GraphicCommandID in its Tag, and a click passes that ID to the
 * command service. Time ranges pushed in from outside decide whether the navigator allows
 * navigation and shows the oldest timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.Graphic.GUI;


namespace JaldaNex.Graphic
{
    public partial class GraphicOutputView : UserControl
    {
        /// <summary>
        /// UpdateGraphicControlContextMenuStrip applies subscriber states only when exactly this
        /// many arrive, one for each of the eight add-items in a fixed index order.
        /// </summary>
        private const int mNumberOfDynamicToolStripMenuItemStates = 8;

        /// <summary>
        /// Holds at most one nested control at a time; it shares mContextMenuStrip while attached.
        /// </summary>
        private Control                 mNestedControl;
        
        /// <summary>
        /// The requested navigation flag; the navigator's effective flag can still be false when
        /// the main buffer range is empty.
        /// </summary>
        private bool                    mAllowNavigation;

        /// <summary>
        /// Must be attached before any menu opens or any tagged item is clicked, because
        /// UpdateCommandUI and ToolStripMenuItem_Click call it without a check.
        /// </summary>
        private IGraphicCommandService  mCommandService;
        
        public GraphicOutputView()
        {
            InitializeComponent();
        }

        #region Control Events

        private void GraphicOutputView_Load(object sender, EventArgs e)
        {
            // Command tags are assigned only at run time, so menu items opened in the designer
            // have no command IDs.
            if (!this.DesignMode)
            {
                InitializeGraphicControlContextMenuStrip();
                InitializeMarkerBarContextMenuStrip();
            }
        }

        #endregion

        #region Model / View Access

        /// <summary>
        /// A null control is ignored. A second attach is also ignored until DetachNestedControl
        /// clears the current one.
        /// </summary>
        public void AttachNestedControl(Control control)
        {
            if (control == null)
            {
                return;
            }

            if (mNestedControl != null)
            {
                return;
            }

            mNestedControl = control;

            mNestedControl.Dock = DockStyle.Fill;
            // The nested control gets the shared strip, so right-clicks on it go through
            // mContextMenuStrip_Opening.
            mNestedControl.ContextMenuStrip = mContextMenuStrip;

            Controls.Add(mNestedControl);

            // Makes it the front-most child, which WinForms docks last, so Fill takes only the
            // space the other docked children leave.
            mNestedControl.BringToFront();
        }

        /// <summary>
        /// Clears the parent and the menu but does not dispose the control; the caller keeps
        /// ownership and may attach another control afterwards.
        /// </summary>
        public void DetachNestedControl()
        {
            if (mNestedControl == null)
            {
                return;
            }

            // Setting Parent to null removes the control from this view's Controls collection.
            mNestedControl.Parent = null;
            mNestedControl.ContextMenuStrip = null;

            mNestedControl = null;
        }

        /// <summary>
        /// A null service is ignored, so any service already attached stays; a non-null service
        /// replaces it.
        /// </summary>
        public void AttachCommandService(IGraphicCommandService service) 
        {
            if (service == null)
            {
                return;
            }

            mCommandService = service;
        }

        public void DetachCommandService()
        {
            mCommandService = null;
        }

        #endregion

        #region Graphic Control Context Menu

        /// <summary>
        /// Each Tag set here is the GraphicCommandID that ToolStripMenuItem_Click invokes and that
        /// UpdateCommandUI queries. Items whose Tag stays null are skipped by both.
        /// </summary>
        private void InitializeGraphicControlContextMenuStrip()
        {
            mAddFunctionBusValuesToolStripMenuItem.Tag    = GraphicCommandID.AddFunctionBusValue;

            mAddSignalsToolStripMenuItem.Tag              = GraphicCommandID.AddSignals;
            mAddMOSTSignalsToolStripMenuItem.Tag          = GraphicCommandID.AddMostSignals;
            mAddVariablesToolStripMenuItem.Tag            = GraphicCommandID.AddVariables;
            mAddSystemVariablesToolStripMenuItem.Tag      = GraphicCommandID.AddSysVars;
            mAddDiagnosticsParametersToolStripMenuItem.Tag= GraphicCommandID.AddDiagnosticsParameters;
            mCANSignalToolStripMenuItem.Tag               = GraphicCommandID.AddUserdefinedCANSignal;
            mJ1939ParameterGroupToolStripMenuItem.Tag     = GraphicCommandID.AddUserdefinedJ1939ParameterGroup;

            mConfigurationToolStripMenuItem.Tag           = GraphicCommandID.ShowConfigurationDialog;

            mMeasurementCursorToolStripMenuItem.Tag       = GraphicCommandID.MeasuringPoint;
            mDifferenceCursorToolStripMenuItem.Tag        = GraphicCommandID.MeasuringDifference;

            mPauseToolStripMenuItem.Tag                   = GraphicCommandID.Pause;
            mCopyScreenshotToolStripMenuItem.Tag          = GraphicCommandID.CaptureScreenshot;
            if (ComponentWrapper.IsPrintingEnabled)
            {
                mPrintToolStripMenuItem.Tag               = GraphicCommandID.Print;
            } 
            else
            {
                // With printing disabled, the Print item is removed from the strip, so it is never
                // merged and never shown.
                mGraphicControlContextMenuStrip.Items.Remove(mPrintToolStripMenuItem);
            }
            mSearchToolStripMenuItem.Tag                  = GraphicCommandID.Search;
            mGoToXToolStripMenuItem.Tag                   = GraphicCommandID.GoTo;
            mNewMarkerToolStripMenuItem.Tag               = GraphicCommandID.NewMarker;

            mLogSignalsToolStripMenuItem.Tag              = GraphicCommandID.LogSignals;
            mStartLoggingToolStripMenuItem.Tag            = GraphicCommandID.StartLogging;
            mImportToolStripMenuItem.Tag                  = GraphicCommandID.Import;
            mExportToolStripMenuItem.Tag                  = GraphicCommandID.Export;
            mExportClippingToolStripMenuItem.Tag          = GraphicCommandID.ExportClipping;

            mDeleteMeasurementValuesToolStripMenuItem.Tag = GraphicCommandID.DeleteMeasurementValues;
            mSynchronizeWindowsToolStripMenuItem.Tag      = GraphicCommandID.Syncronize;
            mStatisticsToolStripMenuItem.Tag              = GraphicCommandID.ShowStatisticsDialog;
        }

        /// <summary>
        /// Raises ContextMenuStateRequested so subscribers can fill e.States, then copies Enabled
        /// and Visible onto the eight add-items. If the list does not hold exactly eight entries,
        /// every item keeps its previous state.
        /// </summary>
        private void UpdateGraphicControlContextMenuStrip()
        {
            ContextMenuStateEventArgs e = new ContextMenuStateEventArgs();

            OnContextMenuStateRequested(e);

            if (e.States.Count != mNumberOfDynamicToolStripMenuItemStates)
            {
                return;
            }
           
            // Watch the right order when accessing e.States!!
            
            UpdateToolStripMenuItemState(mAddFunctionBusValuesToolStripMenuItem,     e.States[0]);
            UpdateToolStripMenuItemState(mAddSignalsToolStripMenuItem,               e.States[1]);
            UpdateToolStripMenuItemState(mAddMOSTSignalsToolStripMenuItem,           e.States[2]);
            UpdateToolStripMenuItemState(mAddVariablesToolStripMenuItem,             e.States[3]);
            UpdateToolStripMenuItemState(mAddSystemVariablesToolStripMenuItem,       e.States[4]);
            UpdateToolStripMenuItemState(mAddDiagnosticsParametersToolStripMenuItem, e.States[5]);
            UpdateToolStripMenuItemState(mCANSignalToolStripMenuItem,                e.States[6]);
            UpdateToolStripMenuItemState(mJ1939ParameterGroupToolStripMenuItem,      e.States[7]);
        }

        /// <summary>
        /// A null state leaves the item unchanged. Otherwise Enabled and Visible are copied
        /// directly, so a hidden item can still be enabled.
        /// </summary>
        private void UpdateToolStripMenuItemState(ToolStripMenuItem item, ContextMenuItemState state)
        {
            if (item == null || state == null)
            {
                return;
            }

            item.Enabled  = state.Enabled;
            item.Visible  = state.Visible;
        }

        #endregion
        
        #region Marker Bar Context Menu

        /// <summary>
        /// Marker-bar command IDs. NewMarker is shared with the graphic-control strip, so both "new
        /// marker" items invoke the same command.
        /// </summary>
        private void InitializeMarkerBarContextMenuStrip()
        {
            mNewMarkerToolStripMenuItem2.Tag        = GraphicCommandID.NewMarker;
            mEditToolStripMenuItem.Tag              = GraphicCommandID.EditMarker;
            mGoToMarkerToolStripMenuItem.Tag        = GraphicCommandID.GotoMarker;
            mNextMarkerToolStripMenuItem.Tag        = GraphicCommandID.GotoNextMarker;
            mPreviousMarkerToolStripMenuItem.Tag    = GraphicCommandID.GotoPreviousMarker;
            mTimeIntervalMeasurementToolStripMenuItem.Tag= GraphicCommandID.MeasureMarker;
            mDeleteToolStripMenuItem.Tag            = GraphicCommandID.DeleteMarker;
            mDeleteAllToolStripMenuItem.Tag         = GraphicCommandID.DeleteMarkers;
            mShowToolStripMenuItem.Tag              = GraphicCommandID.ShowMarker;
            mShowAllToolStripMenuItem.Tag           = GraphicCommandID.ShowMarkers;
            mHideToolStripMenuItem.Tag              = GraphicCommandID.HideMarker;
            mHideAllToolStripMenuItem.Tag           = GraphicCommandID.HideMarkers;
        }

        /// <summary>
        /// Rebuilds the Show submenu from the commands that subscribers add on each opening.
        /// Clearing first keeps repeated openings from stacking duplicate entries.
        /// </summary>
        private void UpdateMarkerBarContextMenuStrip()
        {
            mShowToolStripMenuItem.DropDownItems.Clear();

            MarkerBarCommandEventArgs e = new MarkerBarCommandEventArgs();

            OnMarkerBarCommandRequested(e);

            // Each command becomes one item with its text and its command ID as Tag. It is wired
            // to the same click handler as the designer items, so it invokes the service the same
            // way.
            foreach (MarkerBarCommand command in e.Commands)
            {
                ToolStripMenuItem newItem = new System.Windows.Forms.ToolStripMenuItem();
                
                newItem.Name = "markerToolStripMenuItem";
                newItem.Size = new System.Drawing.Size(228, 22);
                newItem.Text = command.Text;
                newItem.Tag  = command.CommandID;

                newItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);

                mShowToolStripMenuItem.DropDownItems.Add(newItem);
            }
            
        }
        #endregion

        #region Navigation Control

        /// <summary>
        /// Once the handle exists, the navigator's flags are recomputed from its current buffer
        /// range and it is repainted.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            UpdateNavigationAllowed();
            UpdateMainBufferTimestampVisible();
            mNavigatorControl.Invalidate();
        }

        /// <summary>
        /// Example: if the main buffer's oldest and newest timestamps are both 5,000 ns, navigation
        /// is turned off even when AllowNavigation is true.
        /// </summary>
        private void UpdateNavigationAllowed()
        {
            bool allowNavigation = mAllowNavigation;

            if (mNavigatorControl.MainBufferNewestTimeStampNS == mNavigatorControl.MainBufferOldestTimeStampNS)
            {
                allowNavigation = false;
            }

            mNavigatorControl.AllowNavigation = allowNavigation;
        }

        /// <summary>
        /// The oldest main-buffer timestamp is shown only from 1,000,000,000 ns (one second)
        /// upward. Example: 400,000,000 hides it, and 3,000,000,000 shows it.
        /// </summary>
        private void UpdateMainBufferTimestampVisible()
        {
            bool visible = true;

            if (mNavigatorControl.MainBufferOldestTimeStampNS < 1000000000L)
            { 
                visible = false;
            }

            mNavigatorControl.DisplayMainBufferOldestTimestamp = visible;
        }

        public bool NavigatorVisible
        {
            get
            {
                return mNavigatorControl.Visible;
            }
            set
            {
                mNavigatorControl.Visible = value;                               
            }
        }

        /// <summary>
        /// The setter only stores the flag. The navigator picks it up at the next
        /// UpdateNavigationAllowed call, on handle creation or when a time range is set.
        /// </summary>
        public bool AllowNavigation
        {
            get
            {
                return mAllowNavigation;
            }
            set
            {
                mAllowNavigation = value;
            }
        }

        /// <summary>
        /// Leaves e.Cancel untouched, so this view never blocks a navigation from starting.
        /// </summary>
        private void mNavigatorControl_NavigationStarting(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Translates the navigator's finished move into a NavigationTarget and forwards it with
        /// the target time and time range to NavigationCompleted subscribers.
        /// </summary>
        private void mNavigatorControl_NavigationStopped(object sender, Vector.BufferNavigator.NavigationResultArgs e)
        {
            OnNavigationCompleted(
                new NavigationEventArgs(ToNavigationTarget(e.Option), e.TargetTimeNS, e.TimeRangeNS)
            );
        }

        /// <summary>
        /// The navigator's move as this view's navigation target.
        /// </summary>
        private static NavigationTarget ToNavigationTarget(Vector.BufferNavigator.NavigationOption option)
        {
            // The half-screen moves and the mid-timestamp moves fold into the same 50 targets, and
            // any option not listed maps to Cancel.
            switch (option)
            {
                case Vector.BufferNavigator.NavigationOption.OldestEvent:
                    return NavigationTarget.MoveToOldest;
                case Vector.BufferNavigator.NavigationOption.NewestEvent:
                    return NavigationTarget.MoveToNewest;
                case Vector.BufferNavigator.NavigationOption.GoUpHalfScreen:
                case Vector.BufferNavigator.NavigationOption.eMoveToViewBufferMidTimestamp:
                    return NavigationTarget.MoveBack50;
                case Vector.BufferNavigator.NavigationOption.GoDownHalfScreen:
                case Vector.BufferNavigator.NavigationOption.eMoveToViewBufferMidTimestampInverse:
                    return NavigationTarget.MoveForward50;
                case Vector.BufferNavigator.NavigationOption.SelectedTime:
                    return NavigationTarget.MoveToTimestamp;
                case Vector.BufferNavigator.NavigationOption.LoadView:
                    return NavigationTarget.Reload;
                default:
                    return NavigationTarget.Cancel;
            }
        }


        #endregion

        #region Outgoing Events

        /// <summary>
        /// Raised synchronously from mNavigatorControl_NavigationStopped.
        /// </summary>
        public event EventHandler<NavigationEventArgs> NavigationCompleted;

        protected virtual void OnNavigationCompleted(NavigationEventArgs e)
        {
            if (NavigationCompleted != null)
            {
                NavigationCompleted(this, e);
            }
        }

        /// <summary>
        /// Request-style event: a subscriber sets Target on the args, and mContextMenuStrip_Opening
        /// reads it back after the call returns.
        /// </summary>
        public event EventHandler<ContextMenuTargetEventArgs> ContextMenuTargetRequested;

        protected virtual void OnContextMenuTargetRequested(ContextMenuTargetEventArgs e)
        {
            if (ContextMenuTargetRequested != null)
            {
                ContextMenuTargetRequested(this, e);
            }
        }

        /// <summary>
        /// Request-style event: subscribers fill States, which UpdateGraphicControlContextMenuStrip
        /// reads afterwards.
        /// </summary>
        public event EventHandler<ContextMenuStateEventArgs> ContextMenuStateRequested;

        protected virtual void OnContextMenuStateRequested(ContextMenuStateEventArgs e)
        {
            if (ContextMenuStateRequested != null)
            {
                ContextMenuStateRequested(this, e);
            }
        }

        /// <summary>
        /// Request-style event: subscribers add commands, which become the items of the Show
        /// submenu.
        /// </summary>
        public event EventHandler<MarkerBarCommandEventArgs> MarkerBarCommandRequested;

        protected virtual void OnMarkerBarCommandRequested(MarkerBarCommandEventArgs e)
        {
            if (MarkerBarCommandRequested != null)
            {
                MarkerBarCommandRequested(this, e);
            }
        }

        #endregion

        #region View

        /// <summary>
        /// A null range is ignored. Only the navigation flag is refreshed, because timestamp
        /// visibility depends on the main buffer alone.
        /// </summary>
        public void SetViewBufferTimeRange(TimeRange range)
        {
            if (range == null)
            {
                return ;
            }

            mNavigatorControl.SetViewBufferTimeRangeNS(range.FromTimestampNS, range.ToTimestampNS);
            UpdateNavigationAllowed();
            mNavigatorControl.Invalidate();
        }

        /// <summary>
        /// A null range is ignored. A new main range can change both whether navigation is possible
        /// and whether the oldest timestamp is shown.
        /// </summary>
        public void SetMainBufferTimeRange(TimeRange range)
        {
            if (range == null)
            {
                return;
            }

            mNavigatorControl.SetMainBufferTimeRangeNS(range.FromTimestampNS, range.ToTimestampNS);
            UpdateNavigationAllowed();
            UpdateMainBufferTimestampVisible();
            mNavigatorControl.Invalidate();
        }

        #endregion

        #region Command and Command UI Handling
                    
        private void mContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
       
        /// <summary>
        /// A first pass collects the command IDs of tagged menu items in order. The service fills
        /// states, and a second pass applies states[j] to the same items in the same order. The
        /// service must return one state per ID in that order. Example: items [separator, A tagged,
        /// B untagged, C tagged] give IDs [A, C], and states[0] goes to A and states[1] to C.
        /// </summary>
        private void UpdateCommandUI(System.Windows.Forms.ToolStripItemCollection items)
        {
            if (items == null || items.Count ==0)
            {
                return;
            }

            List<GraphicCommandID> commandIDs = new List<GraphicCommandID>();

            int count = items.Count;
            for (int i = 0; i< count ; i++)
            {
                if (items[i] is ToolStripMenuItem && ((ToolStripMenuItem)items[i]).Tag!= null)
                {
                    commandIDs.Add((GraphicCommandID)((ToolStripMenuItem)items[i]).Tag);
                }
            }

            List<GraphicCommandState> states = new List<GraphicCommandState>();

            mCommandService.UpdateCommandUI(commandIDs,states);
            int j = 0;

            for (int i = 0; i < count; i++)
            {
                if (items[i] is ToolStripMenuItem && ((ToolStripMenuItem)items[i]).Tag != null)
                {
                    ((ToolStripMenuItem)items[i]).Checked = states[j].IsChecked;
                    ((ToolStripMenuItem)items[i]).Enabled = states[j].IsEnabled;
                    j++;
                }
            }
        }

        /// <summary>
        /// The previous merge is reverted first, so items from the last opening return to their
        /// source strip instead of piling up. The target is then looked up from the mouse position
        /// in client coordinates.
        /// </summary>
        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {  
            //Whenever the menu gets opened it has to be merged again,
            //no matter if it has already been merged.
            ToolStripManager.RevertMerge(mContextMenuStrip);

            ContextMenuTargetEventArgs targetArgs = new ContextMenuTargetEventArgs(
                PointToClient(System.Windows.Forms.Control.MousePosition)
                );

            OnContextMenuTargetRequested(targetArgs);

            switch (targetArgs.Target)
            {
                case ContextMenuTarget.GraphicControl:
                    {
                        UpdateGraphicControlContextMenuStrip();
                        // Merging moves the prepared items into the shared strip until the next
                        // RevertMerge.
                        ToolStripManager.Merge(mGraphicControlContextMenuStrip, mContextMenuStrip);
                        break;
                    }
                case ContextMenuTarget.MarkerBar:
                    {
                        UpdateMarkerBarContextMenuStrip();
                        ToolStripManager.Merge(mMarkerBarContextMenuStrip, mContextMenuStrip);
                        break;
                    }
                default:
                    {
                        // For any other target nothing is merged, so the shared strip stays empty
                        // and UpdateCommandUI is not called.
                        return;
                    }
            }

            // Only the top-level items are refreshed here; submenu items are refreshed when their
            // drop-down opens.
            UpdateCommandUI(mContextMenuStrip.Items);

            // Clears any cancel proposed while the strip was still empty, so the merged menu is
            // shown.
            e.Cancel = false;
        }
       
        #region Handle commands' clicked event

        /// <summary>
        /// Refreshes the checked and enabled states of a submenu's children just before they are
        /// shown.
        /// </summary>
        private void ToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if (item == null)
            {
                return;
            }

            UpdateCommandUI(item.DropDownItems);
        }

        /// <summary>
        /// Untagged items are ignored. Every other Tag must hold a GraphicCommandID, because it is
        /// cast directly before being passed to the service.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;

            if (item == null)
            {
                return;
            }

            if (item.Tag == null)
            {
                return;
            }

            GraphicCommandID commandID = (GraphicCommandID)item.Tag;

            mCommandService.InvokeCommand(commandID);
        }
                
        #endregion


        #region Handle dynamic toolstripmenuitem

        /// <summary>
        /// Fires on every change to Checked, including when UpdateCommandUI sets it from the
        /// service's state, so the label always matches the current logging state.
        /// </summary>
        private void mStartLoggingToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (mStartLoggingToolStripMenuItem.Checked)
            {
                mStartLoggingToolStripMenuItem.Text = GlobalStringResources.StopLogging;
            }
            else
            {
                mStartLoggingToolStripMenuItem.Text = GlobalStringResources.StartLogging;
            }
        }

        #endregion

        #endregion
    }    
}
