/*
 * Hosts the state-monitor view: a toolbar, a context menu, a collapsible navigation pane and the
 * state view, all tied to one StateMonitorComponent and one IStateMonitor. The constructor wires
 * everything once through Initialize; DisposeInternal undoes each subscription when the control is
 * disposed. During a running measurement ViewUpdateTimer ticks drive UpdateViewCyclic, which
 * shifts the view by the simulation time elapsed since the last tick, using mLastSimulationTime as
 * the shared baseline. Measurement, pause, trigger, marker and sync events from the component and
 * host update the toolbar state and reposition the view. Configuration flows both ways:
 * ApplyConfiguration pushes ComponentConfiguration into the controls, and splitter and toolbar
 * actions write back into it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Controls.Configuration;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Timer;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Controls
{
    internal partial class MainControl : UserControl
    {
        /// <summary>
        /// One-shot flag: when set, the next context-menu opening is cancelled and the flag is
        /// cleared again in mContextMenuStrip_Opening.
        /// </summary>
        private bool mCancelMenuDisplay;
        /// <summary>
        /// Time of the last key press that HandleKeyDown acted on, read from TimeStat.TimeMicroSec;
        /// 0 until the first key is handled, which turns the debounce off.
        /// </summary>
        private long mLastKeyDownTime;
        /// <summary>
        /// Set only while OpenSplitterArea or CloseSplitterArea change Expanded, so that
        /// Splitter_ExpandedChanged does not treat a programmatic change as a user action.
        /// </summary>
        private bool mIgnoreSplitterUIChanged;
        private IStateMonitor mStateMonitor;
        private StateMonitorComponent mComponent;
        private ViewUpdateTimer mViewUpdateTimer;
        private ComponentTimer mFilterUpdateViewTimer;
        private ComponentConfiguration mConfig;
        /// <summary>
        /// Guards StateMonitorControl_Load so that configuration and the initial time range are
        /// applied only on the first Load.
        /// </summary>
        private bool mLoaded;
        /// <summary>
        /// Last time passed to the view by a global sync event; an event that clamps to the same
        /// time is dropped.
        /// </summary>
        private long mLastSyncTime;
        /// <summary>
        /// Baseline for UpdateViewCyclic's delta and the upper bound FitX uses; reset to 0 at
        /// measurement start and resynchronised on end, load, resume and settings apply.
        /// </summary>
        private long mLastSimulationTime;

        /// <summary>
        /// The designer controls must exist before Initialize touches them, and mConfig must be set
        /// before Initialize reads ViewUpdateInterval from it.
        /// </summary>
        public MainControl(IStateMonitor sm, StateMonitorComponent comp)
        {
            InitializeComponent();
            mStateMonitor = sm;
            mComponent = comp;
            mConfig = comp.Configuration;
            Initialize();
        }

        /// <summary>
        /// Casts the monitor's Hook on every access; a Hook that does not implement ISyncViewHost
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private ISyncViewHost SyncHost
        {
            get { return (ISyncViewHost)mStateMonitor.Hook; }
        }

        /// <summary>
        /// Subscribes every handler that DisposeInternal later removes, so an added subscription
        /// here needs a matching removal there.
        /// </summary>
        private void Initialize()
        {
            ((ToolStripProfessionalRenderer)ToolStripManager.Renderer).RoundedEdges = false;

            mTSButtonFitX.Image = Resources.Images.FitX;
            mTSButtonCursor.Image = Resources.Images.MP;
            mTSButtonDiffCursor.Image = Resources.Images.MD;
            mTSButtonZoomIn.Image = Resources.Images.EnzX;
            mTSButtonZoomOut.Image = Resources.Images.DezX;
            mTSButtonDragZoom.Image = Resources.Images.ZoomRange;
            mTSButtonGoTo.Image = Resources.Images.GoTo;
            mTSButtonGoToBegin.Image = Resources.Images.GotoStart;
            mTSButtonScrollToLeft.Image = Resources.Images.ScrollLeft;
            mTSButtonScrollToRight.Image = Resources.Images.ScrollRight;
            mTSButtonGoToEnd.Image = Resources.Images.GotoEnd;
            mTSButtonUndo.Image = Resources.Images.ndo;
            mTSButtonRedo.Image = Resources.Images.Redo;
            mTSButtonDisplaySamplings.Image = Resources.Images.Mark;
            mTSButtonPause.Image = Resources.Images.Halt;
            mTSLabelTriggerInfo.Image = Resources.Images.Trigger;
            mTSButtonShowConfigDialog.Image = Resources.Images.StateMonitorConfig;
            mTSButtonLegend.Image = Resources.Images.TraceInfo;
            mTSButtonSearch.Image = Resources.Images.Find;

            // SystemEvents is static and holds its subscribers, so DisposeInternal must remove
            // this handler or the control stays referenced after disposal.
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;

            mNavigatorControl.Initialize(mComponent, this, mStateMonitor);
            this.Text = Resources.Strings.STR_WINDOW_TITLE;

            // The view must be initialised before UpdateCommandsState at the end, which reads its
            // cursor flags when no measurement is running.
            mStateViewControl.Init(mComponent);
            mStateViewControl.SVKeyDown += mStateViewEngine_SVKeyDown;
            mStateViewControl.SizeChanged += mStateViewControl_SizeChanged;

            mComponent.ForcedUpdate += mComponent_ForcedUpdate;
            mComponent.PausedChanged += mComponent_OnPausedChanged;

            mViewUpdateTimer = new ViewUpdateTimer(mStateMonitor);
            mViewUpdateTimer.ViewUpdateInterval = mConfig.ViewUpdateInterval;
            mViewUpdateTimer.ViewUpdateIntervalElapsed += mViewUpdateTimer_TimerElapsed;
            mViewUpdateTimer.LegendUpdateIntervalElapsed += mViewUpdateTimer_LegendUpdateIntervalElapsed;

            // Restarted by mComponent_ForcedUpdate with a 10-unit interval; its elapsed handler
            // stops it, so it elapses once per burst of forced updates.
            mFilterUpdateViewTimer = new ComponentTimer(mStateMonitor.Application, ComponentTimer.TimerType.WindowsTimer, true);
            mFilterUpdateViewTimer.TimerElapsed += mFilterUpdateViewTimer_TimerElapsed;
            mFilterUpdateViewTimer.Interval = 10;

            mComponent.ConfiguredObjects.CollectionChanged += MonitoredItems_CollectionChanged;
            SyncHost.GlobalSyncTimeChanged += Hook_GlobalSyncViewEvent;
            mComponent.TriggerManager.TriggerStateChanged += TriggerManager_TriggerConfigurationChanged;
            mComponent.TriggerMarker.MarkerStateChanged += TriggerMarker_MarkerStateChanged;
            mTSMenuItemAddDBObjects.DropDownItemClicked += mTSMenuItemAddDBObjects_DropDownItemClicked;
            mSplitter.ExpandedChanged += Splitter_ExpandedChanged;
            mSplitter.SplitterMoved += Splitter_SplitterMoved;
            mSplitter.SplitterMoving += mSplitter_SplitterMoving;
            mStateMonitor.Application.Options.OptionsChanged += Options_OptionsChanged;
            mComponent.Buffer.ValueChanged += Buffer_ValueChanged;
            mComponent.Buffer.ValueUpdated += Buffer_ValueUpdated;

            // Undo and Redo start disabled and are only re-evaluated by UpdateRedoUndoButtonStates
            // after an undo or redo.
            UpdateCommandsState();
            mTSButtonUndo.Enabled = false;
            mTSButtonRedo.Enabled = false;
            mTSLabelTriggerInfoText.Text = mComponent.TriggerManager.State.ToString();
        }

        /// <summary>
        /// Mirrors Initialize: every event subscribed there is removed here, then the view and both
        /// timers are stopped and disposed.
        /// </summary>
        private void DisposeInternal()
        {
            mComponent.ForcedUpdate -= mComponent_ForcedUpdate;
            mComponent.Buffer.ValueChanged -= Buffer_ValueChanged;
            mComponent.Buffer.ValueUpdated -= Buffer_ValueUpdated;
            mComponent.ConfiguredObjects.CollectionChanged -= MonitoredItems_CollectionChanged;
            mComponent.TriggerManager.TriggerStateChanged -= TriggerManager_TriggerConfigurationChanged;
            mComponent.TriggerMarker.MarkerStateChanged -= TriggerMarker_MarkerStateChanged;
            mComponent.PausedChanged -= mComponent_OnPausedChanged;
            SyncHost.GlobalSyncTimeChanged -= Hook_GlobalSyncViewEvent;
            mTSMenuItemAddDBObjects.DropDownItemClicked -= mTSMenuItemAddDBObjects_DropDownItemClicked;
            mStateMonitor.Application.Options.OptionsChanged -= Options_OptionsChanged;
            mSplitter.ExpandedChanged -= Splitter_ExpandedChanged;
            mSplitter.SplitterMoved -= Splitter_SplitterMoved;
            mSplitter.SplitterMoving -= mSplitter_SplitterMoving;
            SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;

            // The view is set to null afterwards, so the null checks in OnResize,
            // Splitter_ExpandedChanged and mContextMenuStrip_Opening skip their work once this has
            // run.
            if (mStateViewControl != null)
            {
                mStateViewControl.SVKeyDown -= mStateViewEngine_SVKeyDown;
                mStateViewControl.SizeChanged -= mStateViewControl_SizeChanged;
                mStateViewControl.Dispose();
                mStateViewControl = null;
            }

            if (mViewUpdateTimer != null)
            {
                // Stopping before unsubscribing keeps a late tick from reaching UpdateViewCyclic
                // while the view is being torn down.
                mViewUpdateTimer.Stop();
                mViewUpdateTimer.ViewUpdateIntervalElapsed -= mViewUpdateTimer_TimerElapsed;
                mViewUpdateTimer.LegendUpdateIntervalElapsed -= mViewUpdateTimer_LegendUpdateIntervalElapsed;
                mViewUpdateTimer.Dispose();
                mViewUpdateTimer = null;
            }

            DisposeComponentTimer(mFilterUpdateViewTimer, mFilterUpdateViewTimer_TimerElapsed);
        }

        /// <summary>
        /// Stops the timer, detaches the given handler and disposes the timer; a null timer is
        /// ignored.
        /// </summary>
        private void DisposeComponentTimer(ComponentTimer timer, EventHandler<EventArgs> handler)
        {
            if (timer != null)
            {
                timer.Stop();
                timer.TimerElapsed -= handler;
                timer.Dispose();
            }
        }

        /// <summary>
        /// Sets toolbar availability from two states: while a measurement runs unpaused, navigation
        /// and cursor buttons are disabled and unchecked and the method returns early; otherwise
        /// they are enabled and their checks follow the view.
        /// </summary>
        private void UpdateCommandsState()
        {
            InitSyncWindowsMenu();

            if (mStateMonitor.MeasurementRunning && !mComponent.Paused)
            {
                mTSButtonPause.Enabled = true;
                // Only the button checks are cleared here; the view's own CursorVisible and
                // DiffCursorVisible flags keep their values and are shown again once the
                // measurement stops or pauses.
                mTSButtonCursor.Enabled = false;
                mTSButtonCursor.Checked = false;
                mTSButtonDiffCursor.Checked = false;
                mTSButtonDiffCursor.Enabled = false;
                mTSButtonScrollToLeft.Enabled = false;
                mTSButtonScrollToRight.Enabled = false;
                mTSButtonGoToBegin.Enabled = false;
                mTSButtonGoToEnd.Enabled = false;
                mTSButtonGoTo.Enabled = false;
                return;
            }

            // Reached when stopped or paused; pause stays enabled while paused during a
            // measurement and is disabled and unchecked only with no measurement running.
            if (!mStateMonitor.MeasurementRunning)
            {
                mTSButtonPause.Enabled = false;
                mTSButtonPause.Checked = false;
            }

            mTSButtonCursor.Enabled = true;
            mTSButtonDiffCursor.Enabled = true;
            mTSButtonScrollToLeft.Enabled = true;
            mTSButtonScrollToRight.Enabled = true;
            mTSButtonGoToBegin.Enabled = true;
            mTSButtonGoToEnd.Enabled = true;
            mTSButtonGoTo.Enabled = true;
            mTSButtonDiffCursor.Checked = mStateViewControl.DiffCursorVisible;
            mTSButtonCursor.Checked = mStateViewControl.CursorVisible;
        }

        private void InitSyncWindowsMenu()
        {
            // Window sync can only be toggled while no measurement runs.
            mTSCMItemSyncWindows.Enabled = !mStateMonitor.MeasurementRunning;
        }

        /// <summary>
        /// Shows the trigger state text and makes it bold only in the Triggered and Executed
        /// states, e.g. Triggered gives bold and a later Armed-like state gives regular.
        /// </summary>
        private void UpdateTriggerInfo()
        {
            mTSLabelTriggerInfoText.Text = mComponent.TriggerManager.State.ToString();

            TriggerManager.StateType stateType = mComponent.TriggerManager.State.Type;
            if (stateType == TriggerManager.StateType.Triggered || stateType == TriggerManager.StateType.Executed)
            {
                // A new Font is built only when the boldness actually changes, so repeated calls
                // in the same state reuse the current font.
                if (!mTSLabelTriggerInfoText.Font.Bold)
                {
                    mTSLabelTriggerInfoText.Font = new Font(mTSLabelTriggerInfoText.Font, FontStyle.Bold);
                }
            }
            else if (mTSLabelTriggerInfoText.Font.Bold)
            {
                mTSLabelTriggerInfoText.Font = new Font(mTSLabelTriggerInfoText.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Pushes the configuration into the navigator, the splitter, the view, the update timer
        /// and the two toggle buttons; called on first load and whenever the configuration dialog
        /// applies settings.
        /// </summary>
        private void ApplyConfiguration()
        {
            mNavigatorControl.ApplyConfiguration();
            ShowNavigationControl(mConfig.ShowNavigation);
            mStateViewControl.UpdateConfiguration();
            mViewUpdateTimer.ViewUpdateInterval = mConfig.ViewUpdateInterval;
            mTSButtonDragZoom.Checked = mConfig.DragZoomMode;
            mTSButtonDisplaySamplings.Checked = mConfig.ShowSamplingPoints;
        }

        internal void MeasurementInit()
        {
            ClearMeasurementData();
        }

        internal void ClearMeasurementData()
        {
            mStateViewControl.ClearMeasurementData();
        }

        /// <summary>
        /// Zoom history and the simulation baseline are reset before the view is prepared, and the
        /// timer starts last so no tick runs against an unprepared view.
        /// </summary>
        internal void MeasurementStarted(long startTime)
        {
            UpdateCommandsState();
            mComponent.ZoomHistory.Reset();
            // With a baseline of 0 the first cyclic tick shifts the view by the full current
            // simulation time.
            mLastSimulationTime = 0L;
            mStateViewControl.MeasurementStarted(startTime);
            mViewUpdateTimer.Start();
        }

        internal void MeasurementEnd(long currentSimTime)
        {
            // Stopping first ensures no cyclic shift runs after the measurement ended.
            mViewUpdateTimer.Stop();
            UpdateCommandsState();
            // Keeping the end time makes FitX work after the measurement, since it requires a
            // positive mLastSimulationTime.
            mLastSimulationTime = currentSimTime;
            mStateViewControl.MeasurementEnd(currentSimTime);
        }

        /// <summary>
        /// Before the constructor assigns mStateMonitor, or after DisposeInternal clears the view,
        /// even base.OnResize is skipped, so no Resize event is raised then.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (mStateViewControl != null && mStateMonitor != null)
            {
                base.OnResize(e);
                mStateViewControl.UpdateViewScaling(this.ClientRectangle.Height);
            }
        }

        /// <summary>
        /// Shifts the view by the simulation time elapsed since the previous tick, e.g. last 2000
        /// and now 2500 give a shift of 500 and a new baseline of 2500; nothing moves while paused.
        /// </summary>
        private void UpdateViewCyclic()
        {
            if (!mComponent.Paused)
            {
                long currentTime = mComponent.GetCurrentSimTime();
                long delta = currentTime - mLastSimulationTime;
                // While paused the baseline is not advanced, which is why ApplyPausedMode resets
                // it on resume to avoid one large jump.
                mLastSimulationTime = currentTime;
                mStateViewControl.ShiftViewDuringMeasurement(delta, mLastSimulationTime);
            }
        }

        /// <summary>
        /// Both bounds are in the view's time units; GotoTimeStamp and the marker methods convert
        /// to those units before calling this.
        /// </summary>
        public void DisplayRange(long leftTime, long rightTime)
        {
            mStateViewControl.SetTimeRangeAndDisplayData(leftTime, rightTime);
        }

        /// <summary>
        /// Runs its body once; later Load events return straight away because mLoaded is set at the
        /// end.
        /// </summary>
        private void StateMonitorControl_Load(object sender, EventArgs e)
        {
            if (mLoaded)
            {
                return;
            }

            ApplyConfiguration();
            mTSCMItemShowConfigDialog.Image = Resources.Images.StateMonitorConfig;
            mTSButtonPause.Checked = mComponent.Paused;

            // With an active trigger the toolbar, trigger label and baseline are refreshed, and an
            // executed trigger with ShowMarker set gets its temporary marker restored at the
            // trigger time.
            if (mComponent.TriggerManager.ActiveTrigger != null)
            {
                UpdateCommandsState();
                UpdateTriggerInfo();
                mLastSimulationTime = mComponent.GetCurrentSimTime();

                if (mComponent.TriggerManager.State.Type == TriggerManager.StateType.Executed && mComponent.TriggerManager.ShowMarker)
                {
                    SetTemporaryTriggerMarker(mComponent.TriggerManager.TriggerTime, mComponent.TriggerMarker.Value, mComponent.TriggerManager.ActiveTrigger.Signal);
                }

                mStateViewControl.Refresh();
            }

            // Load can occur while a measurement is already running, in which case
            // MeasurementStarted has not started the timer for this control.
            if (mStateMonitor.MeasurementRunning)
            {
                mViewUpdateTimer.Start();
            }

            mLoaded = true;
            // This fixed range is set after any trigger-marker range chosen above.
            mStateViewControl.SetTimeRange(0L, 10000000000L);
        }

        private void mFilterUpdateViewTimer_TimerElapsed(object sender, EventArgs e)
        {
            mFilterUpdateViewTimer.Stop();
        }

        /// <summary>
        /// Stop before Start restarts the interval, so a burst of forced updates pushes the single
        /// elapse back instead of queueing several.
        /// </summary>
        private void mComponent_ForcedUpdate(object sender, EventArgs e)
        {
            mFilterUpdateViewTimer.Stop();
            mFilterUpdateViewTimer.Start();
        }

        /// <summary>
        /// Button check follows the component's state after ApplyPausedMode has updated the view
        /// and toolbar.
        /// </summary>
        private void mComponent_OnPausedChanged(object sender, EventArgs e)
        {
            ApplyPausedMode();
            mTSButtonPause.Checked = mComponent.Paused;
        }

        /// <summary>
        /// Samples arriving while paused are dropped here, so the signal's current value and
        /// samplings stay frozen until the component is resumed.
        /// </summary>
        private void Buffer_ValueChanged(object sender, RunningDataUpdateEventArgs e)
        {
            if (mComponent.Paused)
            {
                return;
            }

            e.Signal.ReceiveSampling(e.Value);
            e.Signal.CurrentValue = new Signals.Value(e.Value);
        }

        /// <summary>
        /// Same handling as Buffer_ValueChanged for updates that carry a value; paused data is
        /// likewise ignored.
        /// </summary>
        private void Buffer_ValueUpdated(object sender, RunningDataUpdateEventArgs e)
        {
            if (mComponent.Paused)
            {
                return;
            }

            e.Signal.ReceiveSampling(e.Value);
            e.Signal.CurrentValue = new Signals.Value(e.Value);
        }

        private void TriggerMarker_MarkerStateChanged(object sender, EventArgs e)
        {
            // A reset marker is removed. Any other state moves the view to the marker time with
            // its value.
            if (mComponent.TriggerMarker.State == TriggerMarker.MarkerState.Init)
            {
                DisableTemporaryMarker();
            }
            else
            {
                SetTemporaryTriggerMarker(mComponent.TriggerMarker.Time, mComponent.TriggerMarker.Value, mComponent.TriggerMarker.Owner);
            }

            // The remove-marker menu item follows the marker's Enabled flag after every state
            // change.
            mTSMItemRemoveTriggerMarker.Enabled = mComponent.TriggerMarker.Enabled;
        }

        private void TriggerManager_TriggerConfigurationChanged(object sender, TriggerNotificationEventArgs e)
        {
            UpdateTriggerInfo();
        }

        private void Options_OptionsChanged(object sender, EventArgs e)
        {
            mStateViewControl.TriggerRepaint();
        }

        /// <summary>
        /// Follows a global sync time: turns the cursor on, then, unless the view has focus, clamps
        /// the time to what this monitor has and moves cursor and view there.
        /// </summary>
        private void Hook_GlobalSyncViewEvent(object sender, ISyncViewHost.SyncViewEventArgs e)
        {
            // The cursor is switched on even when the focused view then ignores the sync time.
            if (!mStateViewControl.CursorVisible)
            {
                ToggleCursor();
            }

            // A focused view is the one the user is driving, so it does not follow the incoming
            // sync time.
            if (mStateViewControl.Focused)
            {
                return;
            }

            long syncTime = e.mSyncTime;
            // Clamps to available data, e.g. paused at 800 with sync 1000 gives 800; running at
            // 600 with sync 1000 gives 600; a current time of 0 leaves the sync time unchanged.
            if (mComponent.Paused && e.mSyncTime > mComponent.PausedTime)
            {
                syncTime = mComponent.PausedTime;
            }
            else if (mComponent.GetCurrentSimTime() > 0L && mComponent.GetCurrentSimTime() < e.mSyncTime)
            {
                syncTime = mComponent.GetCurrentSimTime();
            }

            // Negative times and a time equal to the previous sync are ignored, which avoids
            // redundant redraws when repeated events clamp to the same value.
            if (syncTime < 0L || mLastSyncTime == syncTime)
            {
                return;
            }

            mStateViewControl.Sync(syncTime);
            mStateViewControl.SetCursorTime(syncTime);
            mLastSyncTime = syncTime;
        }

        private void mStateViewEngine_SVKeyDown(object sender, KeyEventArgs e)
        {
            HandleKeyDown(e);
        }

        /// <summary>
        /// On resume the temporary marker is removed, the baseline jumps to the current simulation
        /// time and the view is reset to it; in both directions zoom history and trigger pause
        /// state are reset.
        /// </summary>
        private void ApplyPausedMode()
        {
            if (!mComponent.Paused)
            {
                mStateViewControl.DisableTriggerSearchMarker();
                mLastSimulationTime = mComponent.GetCurrentSimTime();
                mStateViewControl.ResetViewAndDisplayLocalData(mLastSimulationTime);
            }

            mComponent.ZoomHistory.Reset();
            mComponent.TriggerManager.ResetTriggerOnUserPaused();
            // Pause and resume change which toolbar buttons are usable, so the command state is
            // recomputed last.
            UpdateCommandsState();
        }

        /// <summary>
        /// Adding or removing monitored items changes the row layout, so layout is recomputed
        /// before repainting.
        /// </summary>
        private void MonitoredItems_CollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            mStateViewControl.UpdateLayout();
            mStateViewControl.TriggerRepaint();
        }

        private void mViewUpdateTimer_TimerElapsed(object sender, EventArgs e)
        {
            UpdateViewCyclic();
        }

        private void mViewUpdateTimer_LegendUpdateIntervalElapsed(object sender, EventArgs e)
        {
            mNavigatorControl.LegendUpdateIntervalElapsed();
        }

        private void MainControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mStateMonitor.ShowMainHelp();
        }

        private void mStateViewControl_SizeChanged(object sender, EventArgs e)
        {
            mStateViewControl.UpdateLayout();
            mStateViewControl.TriggerRepaint();
        }

        /// <summary>
        /// After a session unlock the view scaling is recomputed through OnResize, using the
        /// current client height.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                OnResize(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Repainting during the drag keeps both panes drawn while the splitter moves.
        /// </summary>
        private void mSplitter_SplitterMoving(object sender, SplitterEventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Stores the navigator width in the configuration so ShowNavigationControl can restore it,
        /// then repaints.
        /// </summary>
        private void Splitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (sender.Equals(mSplitter))
            {
                mComponent.Configuration.NavigatorWidth = mNavigatorControl.Size.Width;
                mStateViewControl.TriggerRepaint();
                this.Refresh();
            }
        }

        /// <summary>
        /// Hiding collapses the pane; showing enforces a minimum width, FullWidth with the simple
        /// trigger and DefaultWidth otherwise, writes it back to the configuration and expands the
        /// pane.
        /// </summary>
        private void ShowNavigationControl(bool show)
        {
            if (!show)
            {
                CloseSplitterArea(mSplitter);
                return;
            }

            if (mComponent.Configuration.ShowSimpleTrigger)
            {
                // e.g. a stored width below FullWidth is raised to FullWidth; a larger stored
                // width is kept.
                if (mComponent.Configuration.NavigatorWidth < NavigationControl.FullWidth)
                {
                    mComponent.Configuration.NavigatorWidth = NavigationControl.FullWidth;
                }
            }
            else if (mComponent.Configuration.NavigatorWidth < NavigationControl.DefaultWidth)
            {
                mComponent.Configuration.NavigatorWidth = NavigationControl.DefaultWidth;
            }

            mNavigatorControl.Size = new Size(mComponent.Configuration.NavigatorWidth, mNavigatorControl.Size.Height);
            OpenSplitterArea(mSplitter);
        }

        /// <summary>
        /// The ignore flag covers an ExpandedChanged raised during the set, so a programmatic
        /// expand neither writes the configuration nor recurses through ShowNavigationControl.
        /// </summary>
        private void OpenSplitterArea(DevComponents.DotNetBar.ExpandableSplitter splitter)
        {
            mIgnoreSplitterUIChanged = true;
            splitter.Expanded = true;
            mIgnoreSplitterUIChanged = false;
        }

        /// <summary>
        /// Both pane buttons are unchecked here because the suppressed ExpandedChanged handler will
        /// not do it.
        /// </summary>
        private void CloseSplitterArea(DevComponents.DotNetBar.ExpandableSplitter splitter)
        {
            mIgnoreSplitterUIChanged = true;
            splitter.Expanded = false;
            mIgnoreSplitterUIChanged = false;
            mTSButtonLegend.Checked = false;
            mTSButtonSearch.Checked = false;
        }

        /// <summary>
        /// Scaling is updated for every expand or collapse; the configuration and button checks
        /// only for changes not made through OpenSplitterArea or CloseSplitterArea.
        /// </summary>
        private void Splitter_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            if (mStateViewControl != null)
            {
                mStateViewControl.UpdateViewScaling(this.ClientRectangle.Height);
            }

            if (mIgnoreSplitterUIChanged)
            {
                return;
            }

            if (e.NewExpandedValue)
            {
                // A user expand reapplies the minimum width through ShowNavigationControl; its
                // inner OpenSplitterArea sets the ignore flag, so this handler does not loop.
                ShowNavigationControl(true);
                mConfig.ShowNavigation = true;

                // The checked button follows whichever navigator page is active; with neither page
                // active both checks stay as they were.
                if (mNavigatorControl.ActiveControlType == NavigationControl.ActiveNavigationControl.LegendControl)
                {
                    mTSButtonLegend.Checked = true;
                    mTSButtonSearch.Checked = false;
                }
                else if (mNavigatorControl.ActiveControlType == NavigationControl.ActiveNavigationControl.SearchControl)
                {
                    mTSButtonLegend.Checked = false;
                    mTSButtonSearch.Checked = true;
                }
            }
            else
            {
                mConfig.ShowNavigation = false;
                mTSButtonLegend.Checked = false;
                mTSButtonSearch.Checked = false;
            }
        }

        /// <summary>
        /// Keys arriving within 100000 units of TimeStat.TimeMicroSec after the last acted-on key
        /// are dropped, which throttles auto-repeat; the timestamp is updated only for keys that
        /// pass this check.
        /// </summary>
        private void HandleKeyDown(KeyEventArgs e)
        {
            long elapsed = TimeStat.TimeMicroSec - mLastKeyDownTime;
            if (mLastKeyDownTime > 0L && elapsed < 100000L)
            {
                return;
            }

            if (e.KeyCode == Keys.Left)
            {
                mStateViewControl.ScrollToLeft();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right)
            {
                mStateViewControl.ScrollToRight(1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                mComponent.DoSelectLower();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                mComponent.DoSelectUpper();
            }
            else if (e.Control && e.KeyCode == Keys.I)
            {
                mComponent.AddSignals();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                mComponent.AddVariables();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                mComponent.DeleteSelectedSignal();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.T)
            {
                ShowConfigDialog(null);
                e.Handled = true;
            }
            else
            {
                // Keys this control does not handle are passed on to the application's own key
                // handling.
                mStateMonitor.Application.KeyDown(this, e);
            }

            mLastKeyDownTime = TimeStat.TimeMicroSec;
        }

        /// <summary>
        /// Opens the modal configuration dialog, optionally focused on one signal; each
        /// SettingsApplied reapplies the configuration and resynchronises the cyclic baseline.
        /// </summary>
        public void ShowConfigDialog(IMonitoredSignal focusedSignal)
        {
            ConfigurationDialog dialog = new ConfigurationDialog(mComponent, mStateMonitor, focusedSignal);
            dialog.SettingsApplied += (sender, e) =>
            {
                ApplyConfiguration();
                // Resetting the baseline to the paused or current time keeps the next cyclic shift
                // small after settings change the view.
                if (mComponent.Paused)
                {
                    mLastSimulationTime = mComponent.PausedTime;
                }
                else
                {
                    mLastSimulationTime = mComponent.GetCurrentSimTime();
                }
            };
            dialog.ShowDialog();
        }

        /// <summary>
        /// Flips global window sync on the host; the value returned is the sync state read before
        /// the toggle.
        /// </summary>
        public bool ToggleSyncWindows()
        {
            bool syncActive = SyncHost.GetSyncState();
            bool activated = false;

            if (syncActive)
            {
                SyncHost.DeactivateGlobalSync();
            }
            else
            {
                SyncHost.ActivateGlobalSync();
                activated = true;
            }

            mTSCMItemSyncWindows.Checked = syncActive;

            // Activating sync also makes the cursor visible, since sync events position the
            // cursor.
            if (activated && !mStateViewControl.CursorVisible)
            {
                ToggleCursor();
            }

            return syncActive;
        }

        /// <summary>
        /// Shows the single cursor or toggles it: with the diff cursor showing, the result is a
        /// visible single cursor; otherwise the cursor flips; the diff cursor always ends hidden.
        /// </summary>
        public void ToggleCursor()
        {
            if (mStateViewControl.DiffCursorVisible)
            {
                mStateViewControl.CursorVisible = true;
            }
            else
            {
                mStateViewControl.CursorVisible = !mStateViewControl.CursorVisible;
            }

            mStateViewControl.DiffCursorVisible = false;
            mTSButtonCursor.Checked = mStateViewControl.CursorVisible;
            mTSButtonDiffCursor.Checked = false;
            mStateViewControl.UpdateView();
        }

        /// <summary>
        /// With only the single cursor showing, the diff cursor is turned on; otherwise the diff
        /// cursor flips. The single cursor is then set to match, so hiding the diff cursor hides
        /// the cursor too.
        /// </summary>
        public void ToggleDiffCursor()
        {
            if (mStateViewControl.CursorVisible && !mStateViewControl.DiffCursorVisible)
            {
                mStateViewControl.DiffCursorVisible = true;
            }
            else
            {
                mStateViewControl.DiffCursorVisible = !mStateViewControl.DiffCursorVisible;
            }

            mStateViewControl.CursorVisible = mStateViewControl.DiffCursorVisible;
            mTSButtonDiffCursor.Checked = mStateViewControl.DiffCursorVisible;
            mTSButtonCursor.Checked = false;
            mStateViewControl.UpdateView();
        }

        /// <summary>
        /// Stores the negation of the button's Checked value as read when the click handler runs;
        /// ApplyConfiguration later copies DragZoomMode back into the button.
        /// </summary>
        private void ToggleDragZoomMode()
        {
            mConfig.DragZoomMode = !mTSButtonDragZoom.Checked;
        }

        public void Undo()
        {
            mComponent.ZoomHistory.Undo();
            UpdateRedoUndoButtonStates();
        }

        public void Redo()
        {
            mComponent.ZoomHistory.Redo();
            UpdateRedoUndoButtonStates();
        }

        internal void UpdateRedoUndoButtonStates()
        {
            mTSButtonUndo.Enabled = mComponent.ZoomHistory.CanUndo();
            mTSButtonRedo.Enabled = mComponent.ZoomHistory.CanRedo();
        }

        /// <summary>
        /// Dialog values are multiplied by 1e6 to get view units, e.g. time 5 and range 2 give
        /// halfRange 1 and a displayed range of 4000000 to 6000000 centred on the target.
        /// </summary>
        public void GotoTimeStamp()
        {
            GoToDialog dialog = new GoToDialog(mComponent, this);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            double halfRange = dialog.DisplayedRange / 2d;

            if (dialog.UseTime)
            {
                DisplayRange(Convert.ToInt64((dialog.GotoTimeStamp - halfRange) * 1e+06), Convert.ToInt64((dialog.GotoTimeStamp + halfRange) * 1e+06));

                if (dialog.DisplayCursor)
                {
                    mStateViewControl.CursorVisible = true;
                    mTSButtonCursor.Checked = mStateViewControl.CursorVisible;
                    // The cursor is placed at the same target time, scaled by the same factor, and
                    // shown only if the dialog asked for it.
                    mStateViewControl.SetCursorTime(dialog.GotoTimeStamp * 1000000L);
                    mStateViewControl.Refresh();
                }
            }
            else if (dialog.SelectedMarker != null)
            {
                // Marker times are already in view units, so only the half range is scaled, e.g.
                // marker at 3000000 with range 2 gives 2000000 to 4000000.
                DisplayRange(dialog.SelectedMarker.Time - Convert.ToInt64(halfRange * 1e+06), Convert.ToInt64(dialog.SelectedMarker.Time + halfRange * 1e+06));
                mComponent.GlobalMarkerManager.HighlightMarker(dialog.SelectedMarker);
            }
        }

        /// <summary>
        /// Flips the sampling-point setting in the configuration, then mirrors it on the toolbar
        /// button and invalidates the control.
        /// </summary>
        public void DisplaySamplings()
        {
            ToggleSamplingsVisibleVisible();
            mTSButtonDisplaySamplings.Checked = mConfig.ShowSamplingPoints;
            this.Invalidate();
        }

        /// <summary>
        /// Centres the view on the time stamp with the configured post delay on each side, e.g. 0.5
        /// gives 500000 and a range of timeStamp ± 500000, then shows the marker and the signal's
        /// value at that point.
        /// </summary>
        internal void SetTemporaryTriggerMarker(long timeStamp, Signals.Value value, IMonitoredSignal sig)
        {
            long postDelay = (long)(mConfig.SimpleTriggerPostDelayInterval * 1e+06);
            DisplayRange(timeStamp - postDelay, timeStamp + postDelay);
            mStateViewControl.SetTriggerSearchMarkerTime(timeStamp, sig);
            // Setting the value on the signal before updating the legend makes the legend show the
            // value at the marker rather than the live one.
            sig.CurrentValue = value;
            sig.LegendPresenter.UpdateCurrentValue();
        }

        /// <summary>
        /// Unlike the trigger marker, the view is recentred only when the time lies outside [XMin,
        /// XMax], keeping the current zoom, e.g. width 2000 and time 5000 give 4000 to 6000.
        /// </summary>
        internal void SetTemporarySearchMarker(long timeStamp, IMonitoredSignal sig)
        {
            mStateViewControl.SetTriggerSearchMarkerTime(timeStamp, sig);

            GraphicsLayoutManager layout = mComponent.LayoutManager;
            if (timeStamp > layout.XMax || timeStamp < layout.XMin)
            {
                long halfRange = layout.DisplayedTimeRangeNS / 2L;
                DisplayRange(timeStamp - halfRange, timeStamp + halfRange);
            }
        }

        internal void DisableTemporaryMarker()
        {
            mStateViewControl.DisableTriggerSearchMarker();
            mStateViewControl.Refresh();
        }

        private void ToggleSamplingsVisibleVisible()
        {
            mConfig.ShowSamplingPoints = !mConfig.ShowSamplingPoints;
            mStateViewControl.UpdateConfiguration();
            mStateViewControl.Refresh();
        }

        /// <summary>
        /// Cancels the menu while the global-marker menu is showing or once after
        /// mCancelMenuDisplay was set; otherwise syncs button checks and item states just before
        /// display.
        /// </summary>
        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (mComponent.GlobalMarkerMenuBuilder.ContextMenuVisible)
            {
                e.Cancel = true;
                return;
            }

            if (mCancelMenuDisplay)
            {
                e.Cancel = true;
                mCancelMenuDisplay = false;
                return;
            }

            if (mStateViewControl != null)
            {
                mTSButtonCursor.Checked = mStateViewControl.CursorVisible;
                mTSButtonDiffCursor.Checked = mStateViewControl.DiffCursorVisible;
            }

            mTSCMItemSyncWindows.Checked = SyncHost.GetSyncState();
            mTSMItemRemoveTriggerMarker.Enabled = mComponent.TriggerMarker.Enabled;
            // Global markers can be created when no measurement runs or while paused, the same
            // condition CreateGlobalMarker checks.
            mTSMItemCreateGlobalMarker.Enabled = !mStateMonitor.MeasurementRunning || mComponent.Paused;
            InitSyncWindowsMenu();
        }

        private void mContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mTSMItemAddVariables)
            {
                mComponent.AddVariables();
            }
            else if (e.ClickedItem == mTSMenuItemAddNetwork)
            {
                mComponent.AddNetwork();
            }
            else if (e.ClickedItem == mTSMenuItemAddRawMessage)
            {
                mComponent.AddRawMessage();
            }
            else if (e.ClickedItem == mTSCMItemShowConfigDialog)
            {
                ShowConfigDialog(null);
            }
            else if (e.ClickedItem == mTSCMItemSyncWindows)
            {
                ToggleSyncWindows();
            }
            else if (e.ClickedItem == mTSMItemRemoveTriggerMarker)
            {
                mComponent.TriggerMarker.Reset();
            }
            else if (e.ClickedItem == mTSMItemCreateGlobalMarker)
            {
                CreateGlobalMarker();
            }
        }

        /// <summary>
        /// Returns without a dialog during an unpaused measurement, repeating the menu item's
        /// enable rule in case it is called another way.
        /// </summary>
        private void CreateGlobalMarker()
        {
            if (mStateMonitor.MeasurementRunning && !mComponent.Paused)
            {
                return;
            }

            JaldaNex.GlobalMarkers.Dialogs.CreateMarkerDialog dialog = new JaldaNex.GlobalMarkers.Dialogs.CreateMarkerDialog(
                mStateMonitor.Application,
                mStateMonitor.CurrentSimulationTime(),
                default(JaldaNex.SharedUtilsNET.XAxisMode),
                true,
                default(JaldaNex.SharedUtilsNET.VAbsoluteTime),
                true);
            // The time where the mouse went down in the view replaces the current simulation time
            // passed to the dialog constructor.
            dialog.MarkerParams.Time = mStateViewControl.MouseDownTime;
            dialog.MarkerParams.Name = mStateMonitor.GlobalMarkerService.CreateDefaultGroupName();

            // Blue and White are starting values that GetColors may overwrite through its ref
            // parameters.
            Color backgroundColor = Color.Blue;
            Color foregroundColor = Color.White;
            mStateMonitor.GlobalMarkerService.GetColors(ref backgroundColor, ref foregroundColor);
            dialog.MarkerParams.BackgroundColor = backgroundColor;
            dialog.MarkerParams.ForegroundColor = foregroundColor;

            // The marker and its group are created only when the dialog is confirmed with OK.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                mComponent.GlobalMarkerManager.CreateMarkerAndGroup(dialog.MarkerParams);
            }
        }

        /// <summary>
        /// Handles the database-objects submenu, whose items are raised here rather than through
        /// the context menu's own ItemClicked.
        /// </summary>
        private void mTSMenuItemAddDBObjects_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mTSMItemAddSignal)
            {
                mComponent.AddSignals();
            }
            else if (e.ClickedItem == mTSMenuItemAddFrames)
            {
                mComponent.AddSymbolicMessages();
            }
            else if (e.ClickedItem == mTSMenuItemAddECUs)
            {
                mComponent.AddECUs();
            }
        }

        /// <summary>
        /// Dispatches toolbar clicks by comparing the clicked item with each button field; an
        /// unmatched item does nothing.
        /// </summary>
        private void mToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;

            if (item == mTSButtonPause)
            {
                // Toggling pause also clears zoom history, and the check reflects the component's
                // resulting state.
                mComponent.Paused = !mComponent.Paused;
                mComponent.ZoomHistory.Reset();
                mTSButtonPause.Checked = mComponent.Paused;
            }
            else if (item == mTSButtonCursor)
            {
                ToggleCursor();
            }
            else if (item == mTSButtonDiffCursor)
            {
                ToggleDiffCursor();
            }
            else if (item == mTSButtonZoomIn)
            {
                mStateViewControl.ZoomIn();
            }
            else if (item == mTSButtonZoomOut)
            {
                mStateViewControl.ZoomOut();
            }
            else if (item == mTSButtonDragZoom)
            {
                ToggleDragZoomMode();
            }
            else if (item == mTSButtonUndo)
            {
                Undo();
            }
            else if (item == mTSButtonRedo)
            {
                Redo();
            }
            else if (item == mTSButtonFitX)
            {
                // FitX needs a positive baseline; it shows all samples from the first up to
                // mLastSimulationTime and clears zoom history, so it does nothing before any
                // baseline exists.
                if (mLastSimulationTime > 0L)
                {
                    long firstTime, lastTime;
                    mComponent.Buffer.GetFirstAndLastSamplingTimeValues(out firstTime, out lastTime, mLastSimulationTime);
                    DisplayRange(firstTime, lastTime);
                    mComponent.ZoomHistory.Reset();
                }
            }
            else if (item == mTSButtonGoTo)
            {
                GotoTimeStamp();
            }
            else if (item == mTSButtonGoToBegin)
            {
                mStateViewControl.ScrollToStart();
            }
            else if (item == mTSButtonScrollToLeft)
            {
                mStateViewControl.ScrollToLeft();
            }
            else if (item == mTSButtonScrollToRight)
            {
                mStateViewControl.ScrollToRight(1);
            }
            else if (item == mTSButtonGoToEnd)
            {
                mStateViewControl.ScrollToEnd();
                mComponent.ZoomHistory.Reset();
            }
            else if (item == mTSButtonDisplaySamplings)
            {
                DisplaySamplings();
            }
            else if (item == mTSButtonShowConfigDialog)
            {
                ShowConfigDialog(null);
            }
            else if (item == mTSButtonLegend)
            {
                // A checked Legend button collapses the pane; an unchecked one switches the
                // navigator to the legend and expands the pane if needed.
                if (mTSButtonLegend.Checked)
                {
                    CloseSplitterArea(mSplitter);
                }
                else
                {
                    mNavigatorControl.ActiveControlType = NavigationControl.ActiveNavigationControl.LegendControl;
                    mTSButtonSearch.Checked = false;
                    mTSButtonLegend.Checked = true;
                    if (!mSplitter.Expanded)
                    {
                        OpenSplitterArea(mSplitter);
                    }
                }
            }
            else if (item == mTSButtonSearch)
            {
                // Same pattern as Legend, with the search page as the target.
                if (mTSButtonSearch.Checked)
                {
                    CloseSplitterArea(mSplitter);
                }
                else
                {
                    mNavigatorControl.ActiveControlType = NavigationControl.ActiveNavigationControl.SearchControl;
                    mTSButtonLegend.Checked = false;
                    mTSButtonSearch.Checked = true;
                    if (!mSplitter.Expanded)
                    {
                        OpenSplitterArea(mSplitter);
                    }
                }
            }
        }

        /// <summary>
        /// True only while the legend page is active and reports an internal drag; with another
        /// page active the drag check is not called.
        /// </summary>
        public bool IsInternalDragFromLegendControl()
        {
            return mNavigatorControl.ActiveControlType == NavigationControl.ActiveNavigationControl.LegendControl
                && mNavigatorControl.LegendControlInternalDrag();
        }
    }
}
