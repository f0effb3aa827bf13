/*
 * A WinForms panel that lets the user pick a configured signal, a trigger condition and one or two
 * limit values, then finds the next matching sample. It searches the component's local sampling
 * buffer first and, when the user agrees, the host's main buffer. Initialize binds the combo boxes
 * to BindingLists and subscribes to measurement, pause, configuration and buffer-destroy events.
 * The find button turns mSearchParameters into a SearchPattern and hands a WorkerParams snapshot
 * to an AsyncWorker, which runs AsyncFunction on a background thread; results come back through
 * OnWorkerAsyncCompleted on the UI thread. The position, last processed value and time of each
 * result are kept, so the next click resumes after the previous match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitorServices;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.StateMonitor.Controls.Navigation
{
    using Common = JaldaNex.StateMonitor.Utils.Common; // JaldaNex.Common (a host namespace) would hide the class
    /// <summary>
    /// Implements IAsyncWorkerHost so the AsyncWorker can call AsyncFunction on its thread and
    /// report completion, cancellation and progress back to this control.
    /// </summary>
    internal class SearchControl : UserControl, IAsyncWorkerHost
    {
        #region delegates
        /// <summary>
        /// Used with Invoke to run OnWorkerAsyncCompleted again on the UI thread when it is called
        /// from another thread.
        /// </summary>
        delegate void SearchWorkerCompletedCallback(RunWorkerCompletedEventArgs args);
        /// <summary>
        /// Used with Invoke to run OnWorkerAsyncCanceled again on the UI thread when it is called
        /// from another thread.
        /// </summary>
        delegate void SearchWorkerCanceledCallback(RunWorkerCompletedEventArgs args);
        /// <summary>
        /// Used with Invoke to run OnWorkerAsyncProgressChanged again on the UI thread when it is
        /// called from another thread.
        /// </summary>
        delegate void SearchWorkerProgressChangedCallback(int args);
        #endregion

        #region member
        /// <summary>
        /// Milliseconds the search loops sleep for every sample they examine. This paces the scan
        /// and leaves CPU time to other threads; a cancellation check sits next to each sleep.
        /// </summary>
        private const int THREAD_SLEEP = 1;

        #region constructors
        public SearchControl()
        {
            InitializeComponent();

            SearchControlSyncContext = AsyncOperationManager.SynchronizationContext;
        }
        #endregion

        #region private fields
        private StateMonitorComponent mComponent;
        private IStateMonitor mStateMonitor;
        /// <summary>
        /// Entries for the lower-limit box: one per symbolic value, holding its LowerLimit, plus
        /// any numbers the user typed in.
        /// </summary>
        private BindingList<SymbolicValueSelectionPresenter> mLowerValueDataSource;
        /// <summary>
        /// Entries for the upper-limit box: one per symbolic value, holding its UpperLimit, plus
        /// any numbers the user typed in.
        /// </summary>
        private BindingList<SymbolicValueSelectionPresenter> mUpperValueDataSource;
        private BindingList<SignalPresenter> mSignalsDataSource;
        private BindingList<SimpleTriggerConditionPresenter> mConditionsDataSource;
        private readonly SynchronizationContext SearchControlSyncContext;

        /// <summary>
        /// Index in the local sample list of the last match. -1 means no previous match, so a
        /// forward search starts at index 0 and a backward search starts at the last index.
        /// </summary>
        private int mSearchPosition;
        /// <summary>
        /// Time of the last result, passed to the main-buffer iterator as its start time; 0 after
        /// Reset.
        /// </summary>
        private long mSearchStartTime;
        /// <summary>
        /// Processed value carried over from the last result, so conditions that depend on earlier
        /// samples continue from there; each search receives a new ProcessedValue built from it.
        /// </summary>
        private ProcessedValue mLastElement;
        /// <summary>
        /// The user's current signal, condition, direction and limits; Valid is recomputed on every
        /// click of the find button.
        /// </summary>
        private SearchParameters mSearchParameters;

        private AsyncWorker mAsyncWorker;
        /// <summary>
        /// The last completed result; null means no search has run since the signal or
        /// configuration changed, or the last one was canceled. The next click uses it to decide
        /// which buffer to search.
        /// </summary>
        private SearchResult mSearchResult;
        #endregion

        #region designer fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ErrorProvider mErrorProviderLowerLimit;
        private System.Windows.Forms.ErrorProvider mErrorProviderUpperLimit;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ExpandablePanel mSearchDirectionPanel;
        private System.Windows.Forms.RadioButton mRBSearchBackward;
        private System.Windows.Forms.RadioButton mRBSearchForward;
        private DevComponents.DotNetBar.ExpandablePanel mSearchDetailsPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label mLabelStatusValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label mLabelStatusTime;
        private System.Windows.Forms.Label mLabelStatus;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private DevComponents.DotNetBar.ExpandablePanel mCommonSearchPanel;
        private System.Windows.Forms.Label mLabelUpperValue;
        private System.Windows.Forms.ComboBox mCBUpperLimit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox mCBCondition;
        private System.Windows.Forms.Button mButtonSignalTriggerFindNext;
        private System.Windows.Forms.Label mLabelLowerValue;
        private System.Windows.Forms.ComboBox mCBLowerLimit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox mCBSignal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        #endregion
        #endregion

        #region methods
        /// <summary>
        /// Must run once before the control is used. Order matters: lists are bound before they are
        /// filled, signals are read before InitSearchParameters looks at the selected signal, and
        /// conditions are read before the selected condition is cast below.
        /// </summary>
        internal void Initialize(StateMonitorComponent comp, IStateMonitor sm)
        {
            mComponent = comp;
            mStateMonitor = sm;

            // The worker calls back into this control through the IAsyncWorkerHost members at the
            // end of the class.
            mAsyncWorker = new AsyncWorker(this);

            mLastElement = new ProcessedValue();
            mSearchParameters = new SearchParameters();

            mSignalsDataSource = new BindingList<SignalPresenter>();
            mCBSignal.DataSource = mSignalsDataSource;

            mConditionsDataSource = new BindingList<SimpleTriggerConditionPresenter>();
            mCBCondition.DataSource = mConditionsDataSource;

            mLowerValueDataSource = new BindingList<SymbolicValueSelectionPresenter>();
            mCBLowerLimit.DataSource = mLowerValueDataSource;

            mUpperValueDataSource = new BindingList<SymbolicValueSelectionPresenter>();
            mCBUpperLimit.DataSource = mUpperValueDataSource;

            // Fills the signal box from the component's active configured objects.
            ReadConfiguredSignals();
            // Picks up the selected signal and fills both limit lists for it.
            InitSearchParameters();
            ReadConditions();
            // Mono's currency manager leaves a bound list that filled up empty at position -1
            // (.NET moves it to the first item).
            if (mCBCondition.SelectedIndex < 0 && mCBCondition.Items.Count > 0)
                mCBCondition.SelectedIndex = 0;
            // Subscriptions are added only after every list is filled; Dispose removes them
            // through UnregisterEventHandler.
            RegisterEventHandler();

            // Error icons sit to the left of each limit box.
            mErrorProviderLowerLimit.SetIconAlignment(mCBLowerLimit, ErrorIconAlignment.MiddleLeft);
            mErrorProviderUpperLimit.SetIconAlignment(mCBUpperLimit, ErrorIconAlignment.MiddleLeft);

            // Requires a selected condition: with an empty condition list SelectedItem is null and
            // this line throws a NullReferenceException.
            UpdateUpperLimitControls(((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition);
            // The whole control is disabled while the component is in running mode.
            EnableSearch(!mComponent.RunningMode);
        }

        #region private methods
        private void RegisterEventHandler()
        {
            mStateMonitor.MeasurementInit += new EventHandler(OnMeasurementInit);
            mStateMonitor.MeasurementEnd += new EventHandler(OnMeasurementEnd);
            mComponent.ConfiguredObjects.CollectionChanged += new EventHandler<CollectionChangedEventArgs>(ConfiguredItems_CollectionChanged);
            mComponent.PausedChanged += new EventHandler(OnPausedChanged);

            // handle Buffer.ClientBufferDestroying to cancel any on-going search on main buffer
            mStateMonitor.Hook.Buffer.ClientBufferDestroying += new EventHandler<EventArgs>(Buffer_ClientBufferDestroying);
            // handle ValueBufferDestroying to trigger an abort of _any_ background search thread
            mComponent.Buffer.ValueBufferDestroying += Buffer_ValueBufferDestroying;
        }

        /// <summary>
        /// Removal works with new delegate instances because delegates for the same target and
        /// method compare equal.
        /// </summary>
        private void UnregisterEventHandler()
        {
            mStateMonitor.MeasurementInit -= new EventHandler(OnMeasurementInit);
            mStateMonitor.MeasurementEnd -= new EventHandler(OnMeasurementEnd);
            mComponent.ConfiguredObjects.CollectionChanged -= new EventHandler<CollectionChangedEventArgs>(ConfiguredItems_CollectionChanged);
            mComponent.PausedChanged -= new EventHandler(OnPausedChanged);

            mStateMonitor.Hook.Buffer.ClientBufferDestroying -= new EventHandler<EventArgs>(Buffer_ClientBufferDestroying);
            mComponent.Buffer.ValueBufferDestroying -= Buffer_ValueBufferDestroying;
        }

        /// <summary>
        /// Returns to the "no previous match" state: the next local search starts at an end of the
        /// list and the next main-buffer search gets start time 0. Unlike InitSearchParameters, it
        /// leaves mSearchResult as it is.
        /// </summary>
        internal void Reset()
        {
            mLastElement.Initialize();
            mSearchPosition = -1;
            mSearchStartTime = 0;
        }

        private void EnableSearch(bool enable)
        {
            // Disabling the UserControl also disables every child control, the find button
            // included.
            Enabled = enable;
        }

        /// <summary>
        /// On a hit, shows the final progress, the value as text and the formatted time, and places
        /// a temporary marker in the main view if that view exists. On a miss, clears the labels
        /// and calls Reset, which overwrites the position and start time that
        /// OnWorkerAsyncCompleted has just stored, so the next click starts again from an end.
        /// </summary>
        private void UpdateControlsOnSearchFinished(SearchResult sr)
        {
            if (sr.Found)
            {
                mProgressBar.Value = sr.Progress;
                mLabelStatus.Text = JaldaNex.StateMonitor.Resources.Strings.STR_FINISHED;
                mLabelStatusValue.Text = mSearchParameters.Signal.ValueDescription.GetTextValueForMainView(sr.Value.Value);
                mLabelStatusTime.Text = NETSharedUtils.GetGlobalMarkerTextFormatter().GetAutoFormattedTimeString(sr.Value.ValueTime).GetStrBuffer();
                if (mComponent.MainControlInitialized)
                {
                    ((MainControl)mComponent.MainControl).SetTemporarySearchMarker(sr.Value.ValueTime, mSearchParameters.Signal);
                }
            }
            else
            {
                mProgressBar.Value = 0;
                mLabelStatusValue.Text = "-";
                mLabelStatusTime.Text = "-";
                mLabelStatus.Text = JaldaNex.StateMonitor.Resources.Strings.STR_FIND_NO_RESULTS;
                Reset();
            }
        }

        /// <summary>
        /// Also turns the button text from Cancel back to Find next.
        /// </summary>
        private void UpdateControlsOnSearchCanceled()
        {
            mButtonSignalTriggerFindNext.Text = JaldaNex.StateMonitor.Resources.Strings.STR_FIND_NEXT;
            mProgressBar.Value = 0;
            mLabelStatusValue.Text = "-";
            mLabelStatusTime.Text = "-";
            mLabelStatus.Text = "-";
            Reset();
        }

        /// <summary>
        /// Runs on a signal change, a configuration change and during Initialize. Besides resetting
        /// the progress state it sets mSearchResult to null, so the next click searches the local
        /// buffer again.
        /// </summary>
        private void InitSearchParameters()
        {
            mLastElement.Initialize();
            mSearchPosition = -1;
            mSearchStartTime = 0;
            mSearchResult = null;
            // The index check covers both no selection (-1) and a list that has become shorter
            // than the selected index.
            if (mCBSignal.SelectedIndex >= 0 && mSignalsDataSource.Count > mCBSignal.SelectedIndex)
                mSearchParameters.Signal = mSignalsDataSource[mCBSignal.SelectedIndex].Signal;
            else
                mSearchParameters.Signal = null;

            ReadValueTable();
            if (mSearchParameters.Signal != null)
            {
                // A signal with no symbolic values leaves both lists empty after ReadValueTable.
                // One entry each is then added, holding the signal's Min and Max, so the boxes
                // offer the full range by default.
                if (mLowerValueDataSource.Count == 0)
                {
                    mLowerValueDataSource.Add(new SymbolicValueSelectionPresenter(null, mSearchParameters.Signal.ValueDescription.Min, mSearchParameters.Signal));
                }
                if (mUpperValueDataSource.Count == 0)
                {
                    mUpperValueDataSource.Add(new SymbolicValueSelectionPresenter(null, mSearchParameters.Signal.ValueDescription.Max, mSearchParameters.Signal));
                }
            }
            // Clears error icons left over from the previous signal's limits.
            mErrorProviderLowerLimit.SetError(mCBLowerLimit, String.Empty);
            mErrorProviderUpperLimit.SetError(mCBUpperLimit, String.Empty);
        }

        private void ReadConfiguredSignals()
        {
            // Clearing first means each call rebuilds the list instead of appending duplicates.
            mSignalsDataSource.Clear();

            foreach (IMonitoredSignal signal in mComponent.ConfiguredObjects.GetActiveItems())
            {
                mSignalsDataSource.Add(new SignalPresenter(signal));
            }
        }

        private void ReadConditions()
        {
            mConditionsDataSource.Clear();

            foreach (SimpleTriggerConditionPresenter element in SimpleTriggerConditionPresenter.GetValues())
            {
                mConditionsDataSource.Add(element);
            }
        }

        /// <summary>
        /// Both lists get one entry per symbolic value, the lower list with its LowerLimit and the
        /// upper list with its UpperLimit, so choosing the same entry in both boxes selects that
        /// value's range.
        /// </summary>
        private void ReadValueTable()
        {
            mLowerValueDataSource.Clear();
            if (mSearchParameters.Signal == null)
                return;
            foreach (SymbolicValue value in mSearchParameters.Signal.ValueDescription.GetSymbolicValues())
            {
                mLowerValueDataSource.Add(new
                    SymbolicValueSelectionPresenter(value, value.LowerLimit, mSearchParameters.Signal));
            }

            mUpperValueDataSource.Clear();
            foreach (SymbolicValue value in mSearchParameters.Signal.ValueDescription.GetSymbolicValues())
            {
                mUpperValueDataSource.Add(new
                    SymbolicValueSelectionPresenter(value, value.UpperLimit, mSearchParameters.Signal));
            }
        }

        /// <summary>
        /// Re-reads both limit boxes first, so text that was typed but not yet validated is still
        /// used. Valid is copied as the click handler set it.
        /// </summary>
        internal SearchPattern CreatePattern()
        {
            ReadLowerLimitText();
            ReadUpperLimitText();

            SearchPattern sp = new SearchPattern();

            sp.Condition = mSearchParameters.Condition;
            sp.Direction = mSearchParameters.Direction;
            sp.Signal = mSearchParameters.Signal;

            sp.Value.LowerLimit = mSearchParameters.Value.LowerLimit;

            // A single-value condition searches a degenerate range: a lower limit of 5 gives 5..5.
            if (Common.ConditionSingleValue(sp.Condition))
                sp.Value.UpperLimit = sp.Value.LowerLimit;
            else
                sp.Value.UpperLimit = mSearchParameters.Value.UpperLimit;

            sp.Valid = mSearchParameters.Valid;

            return sp;
        }
        private void BeginSearchAsync(WorkerParams wp)
        {
            // Returns at once; the search itself runs in AsyncFunction on the worker thread.
            mAsyncWorker.RunWorkerAsync(wp);
        }

        /// <summary>
        /// Does nothing when no worker thread runs; otherwise requests cancellation and blocks the
        /// calling thread on the worker's ResetEvent until it is signalled.
        /// </summary>
        internal void CancelSearchAsync()
        {
            if (mAsyncWorker != null && mAsyncWorker.IsThreadRunning())
            {
                mAsyncWorker.CancelWorkerAsync();
                mAsyncWorker.ResetEvent.WaitOne();
            }
        }

        /// <summary>
        /// Integer percentage of the position in the list: index 250 of 1000 gives 25. The local
        /// search loops only call it with at least one sample, so buffsize is never 0 here;
        /// backward searches report falling values.
        /// </summary>
        private int CalculateProgress(int nBufferIndex, int buffsize)
        {
            return nBufferIndex * 100 / buffsize;
        }

        /// <summary>
        /// Percentage of the sample time against the newest main-buffer timestamp: time 500 with
        /// newest 2000 gives 25.
        /// </summary>
        private int CalculateProgress(IHostValueObject valObj, SamplingValue value)
        {
            long oldestTimestamp = valObj.GetOldestMainBufferTimestamp();
            long newestTimestamp = valObj.GetNewestMainBufferTimestamp();

            return (int)(value.Time * 100 / newestTimestamp);
        }

        /// <summary>
        /// Does nothing for an invalid pattern. Otherwise the button turns into Cancel; the click
        /// handler sees the running thread and cancels instead of starting another search. The
        /// worker gets the current position, a ProcessedValue built from mLastElement, and the last
        /// result time.
        /// </summary>
        private void BeginSearch(bool searchInMainBuffer)
        {
            SearchPattern sp = CreatePattern();
            if (sp.Valid)
            {
                mLabelStatusValue.Text = "-";
                mLabelStatusTime.Text = "-";
                mLabelStatus.Text = JaldaNex.StateMonitor.Resources.Strings.STR_SEARCHING;
                mButtonSignalTriggerFindNext.Text = JaldaNex.StateMonitor.Resources.Strings.STR_CANCEL;
                WorkerParams wp = new WorkerParams(mSearchPosition, new ProcessedValue(mLastElement), sp, searchInMainBuffer, mSearchStartTime);
                BeginSearchAsync(wp);
            }
        }

        /// <summary>
        /// Double-value conditions show both boxes, single-value conditions show only the lower box
        /// labelled as the match value, and no-value conditions hide both; the labels follow their
        /// boxes.
        /// </summary>
        private void UpdateUpperLimitControls(SimpleTriggerCondition condition)
        {
            mCBUpperLimit.Enabled = Common.ConditionDoubleValue(condition);
            mCBUpperLimit.Visible = Common.ConditionDoubleValue(condition);
            mCBLowerLimit.Enabled = !Common.ConditionNoValue(condition);
            mCBLowerLimit.Visible = !Common.ConditionNoValue(condition);
            mLabelUpperValue.Visible = mCBUpperLimit.Visible;
            mLabelLowerValue.Visible = mCBLowerLimit.Visible;
            if (Common.ConditionDoubleValue(condition))
            {
                mLabelLowerValue.Text = JaldaNex.StateMonitor.Resources.Strings.STR_LOWER_VALUE;
            }
            else if (Common.ConditionSingleValue(condition))
            {
                mLabelLowerValue.Text = JaldaNex.StateMonitor.Resources.Strings.STR_SEARCH_MATCH_VALUE;
            }
        }

        /// <summary>
        /// Result arguments are, in order: position, value, found, progress, searched in main
        /// buffer, end of buffer reached. The default stored first (not found, local, end reached)
        /// is what a cancel, an exhausted list or a caught exception reports.
        /// </summary>
        private void FindMethodLocalBuffer(BackgroundWorker bw, DoWorkEventArgs e)
        {
            WorkerParams work = e.Argument as WorkerParams;
            SearchResult result = new SearchResult(0, new ProcessedValue(), false, 0, false, true);
            e.Result = result;

            if (bw.CancellationPending)
                return;

            // The signal's local sampling list, indexed by the position carried in WorkerParams.
            List<StateMonitorServices.SamplingValue> list = mComponent.Buffer[work.Pattern.Signal].Samplings.Elements;

            if (work.Pattern.Direction == SearchDirection.Forward)
            {
                // SearchDirection.Forward
                if (work.Position == -1)
                {
                    work.Position = 0;
                }
                else
                {
                    work.Position++;
                }

                try
                {
                    while (work.Position < list.Count)
                    {
                        Thread.Sleep(THREAD_SLEEP);
                        if (bw.CancellationPending) return;
                        SamplingValue input = list[work.Position];

                        int progress = CalculateProgress(work.Position, list.Count);
                        bw.ReportProgress(progress);

                        // The pattern is tested only when SetValue reports that the sample was
                        // taken on.
                        bool bAppend = work.Value.SetValue(new Signals.Value(input), input.Time);
                        if (bAppend && work.Pattern.Matches(work.Value))
                        {
                            // EndOfBufferReached is set when the match sits at the last index of
                            // the list; OnWorkerAsyncCompleted then offers a main-buffer search.
                            e.Result = new SearchResult(work.Position, new ProcessedValue(work.Value), true, progress, false, ((work.Position == list.Count - 1) ? true : false));
                            return;
                        }
                        work.Position++;
                    }
                }
                catch (InvalidOperationException)
                {

                }
            }
            else
            {
                // SearchDirection.Backward
                if (work.Position == -1)
                {
                    work.Position = list.Count - 1;
                }
                else
                {
                    work.Position--;
                }
                try
                {
                    while (work.Position >= 0)
                    {
                        Thread.Sleep(THREAD_SLEEP);
                        if (bw.CancellationPending) return;
                        SamplingValue input = list[work.Position];

                        int progress = CalculateProgress(work.Position, list.Count);
                        bw.ReportProgress(progress);

                        bool bAppend = work.Value.SetValue(new Signals.Value(input), input.Time);
                        if (bAppend && work.Pattern.Matches(work.Value))
                        {
                            // The end-of-buffer flag is tested against the last index here too, as
                            // in the forward loop.
                            e.Result = new SearchResult(work.Position, new ProcessedValue(work.Value), true, progress, false, ((work.Position == list.Count - 1) ? true : false));
                            return;
                        }
                        work.Position--;
                    }
                }
                catch (InvalidOperationException)
                {

                }
            }
        }

        /// <summary>
        /// The default result here marks a main-buffer search with end not reached. A miss in the
        /// main buffer therefore ends without a further prompt.
        /// </summary>
        private void FindMethodMainBuffer(BackgroundWorker bw, DoWorkEventArgs e)
        {
            WorkerParams work = e.Argument as WorkerParams;
            SearchResult result = new SearchResult(0, new ProcessedValue(), false, 0, true, false);
            e.Result = result;

            if (bw.CancellationPending) return;
            IterateSystemBufferData(work, bw, e);
        }

        /// <summary>
        /// Walks the signal's main-buffer values with an iterator instead of indexes, so the
        /// result's position stays whatever WorkerParams carried in.
        /// </summary>
        private void IterateSystemBufferData(WorkerParams sparms, BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw.CancellationPending) return;

            uint nMainBufferValuesCount = sparms.Pattern.Signal.HostObject.GetNumberOfMainBufferValues();

            // An empty main buffer ends the search with the not-found default.
            if (nMainBufferValuesCount == 0)
                return;

            // set iteration direction based on search direction
            bool forward = (sparms.Pattern.Direction == SearchDirection.Forward) ? true : false;

            // The iterator starts at the last result's time (0 after a Reset) and runs in the
            // search direction; using disposes it on every return path.
            using (IValueIterator iter = mStateMonitor.Hook.Buffer.CreateSystemBufferValueIterator(sparms.Pattern.Signal.HostObject, sparms.StartTime, forward, false))
            {
                if (iter != null)
                {
                    if (bw.CancellationPending) return;

                    while (iter.Next())
                    {
                        if (bw.CancellationPending) return;

                        Thread.Sleep(THREAD_SLEEP);
                        StateMonitorServices.SamplingValue input = iter.Current();
                        // A null sample is skipped without updating progress.
                        if (input != null)
                        {
                            bool bAppend = sparms.Value.SetValue(new Signals.Value(input), input.Time);
                            int progress = CalculateProgress(sparms.Pattern.Signal.HostObject, input);
                            bw.ReportProgress(progress);

                            if (bAppend && sparms.Pattern.Matches(sparms.Value))
                            {
                                e.Result = new SearchResult(sparms.Position, new ProcessedValue(sparms.Value), true, progress, true, false);
                                return;
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #endregion

        #region event handling

        #region private event handler
        /// <summary>
        /// A running search is canceled and waited for; otherwise the status display is cleared
        /// here directly.
        /// </summary>
        private void OnMeasurementInit(object sender, EventArgs e)
        {
            EnableSearch(!mComponent.RunningMode);
            if (mAsyncWorker.IsThreadRunning())
            {
                mAsyncWorker.CancelWorkerAsync();
                mAsyncWorker.ResetEvent.WaitOne();
            }
            else
            {
                UpdateControlsOnSearchCanceled();
            }
        }

        private void OnMeasurementEnd(object sender, EventArgs e)
        {
            EnableSearch(!mComponent.RunningMode);
            // CancelSearchAsync returns at once when no search is running.
            CancelSearchAsync();
        }

        private void OnPausedChanged(object sender, EventArgs e)
        {
            EnableSearch(!mComponent.RunningMode);
            // Canceled only when the component resumes from a pause while a measurement runs;
            // pausing leaves a running search alone.
            if (mComponent.Paused == false && mStateMonitor.MeasurementRunning)
            {
                CancelSearchAsync();
            }
        }

        /// <summary>
        /// Resets the search state, rebuilds the signal list and the value tables, and clears both
        /// limit errors.
        /// </summary>
        private void ConfiguredItems_CollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            InitSearchParameters();
            ReadConfiguredSignals();
            ReadValueTable();

            mErrorProviderLowerLimit.SetError(mCBLowerLimit, String.Empty);
            mErrorProviderUpperLimit.SetError(mCBUpperLimit, String.Empty);
        }

        /// <summary>
        /// Waits for the search to stop before the client buffer it may be reading is destroyed.
        /// </summary>
        void Buffer_ClientBufferDestroying(object sender, EventArgs e)
        {
            if (mAsyncWorker.IsThreadRunning())
            {
                mAsyncWorker.CancelWorkerAsync();
                mAsyncWorker.ResetEvent.WaitOne(); // blocks until CancelWorkerAsync finished
            }
        }

        /// <summary>
        /// Waits for the search to stop before a value buffer is destroyed, whichever buffer the
        /// search is reading.
        /// </summary>
        void Buffer_ValueBufferDestroying(object sender, SamplingBufferDestroyingEventArgs e)
        {
            if (mAsyncWorker.IsThreadRunning())
            {
                mAsyncWorker.CancelWorkerAsync();
                mAsyncWorker.ResetEvent.WaitOne();
            }
        }

        /// <summary>
        /// The same button starts and cancels a search. A search needs a signal and no error text
        /// on either limit box.
        /// </summary>
        private void mButtonFindNext_Click(object sender, EventArgs e)
        {
            mSearchParameters.Valid = mSearchParameters.Signal != null &&
                String.IsNullOrEmpty(mErrorProviderLowerLimit.GetError(mCBLowerLimit)) &&
                String.IsNullOrEmpty(mErrorProviderUpperLimit.GetError(mCBUpperLimit));

            if (!mSearchParameters.Valid)
                return;

            if (mComponent.MainControlInitialized)
            {
                ((MainControl)mComponent.MainControl).DisableTemporaryMarker();
            }
            // With no previous result or after a miss, searching starts in the local buffer. After
            // a hit it stays in the buffer of that hit, so "find next" after a main-buffer match
            // keeps iterating the main buffer from that time.
            if (mAsyncWorker.IsThreadRunning())
            {
                CancelSearchAsync();
            }
            else if (mSearchResult == null)
            {
                BeginSearch(false);
            }
            else if (mSearchResult.Found)
            {
                BeginSearch(mSearchResult.SearchProcessedOnMainBuffer);
            }
            else
            {
                BeginSearch(false);
            }
        }

        private void mCBSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new signal discards the position, the previous result and both limit lists.
            InitSearchParameters();
        }

        private void mCBCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assumes a condition is selected; the cast result is dereferenced without a null
            // check.
            UpdateUpperLimitControls(((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition);
            mSearchParameters.Condition = ((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition;
        }

        /// <summary>
        /// Repeats the show/hide rules of UpdateUpperLimitControls when the panel expands or
        /// collapses, without changing the label text.
        /// </summary>
        private void mCommonSearchPanel_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            mCBUpperLimit.Enabled = Common.ConditionDoubleValue(((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition);
            mCBUpperLimit.Visible = Common.ConditionDoubleValue(((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition);
            mCBLowerLimit.Enabled = !Common.ConditionNoValue(((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition);
            mCBLowerLimit.Visible = !Common.ConditionNoValue(((SimpleTriggerConditionPresenter)mCBCondition.SelectedItem).Condition);
            mLabelUpperValue.Visible = mCBUpperLimit.Visible;
            mLabelLowerValue.Visible = mCBLowerLimit.Visible;
        }

        private void mCBLowerLimit_Validated(object sender, EventArgs e)
        {
            // Validated runs when the box loses focus and passes validation; AutoValidate is set
            // to EnableAllowFocusChange in the designer code.
            ReadLowerLimitText();
        }

        /// <summary>
        /// A null SelectedItem means the user typed text that matches no entry. CAN frame signals
        /// parse it as a CAN id; other signals parse it as a physical or raw value, depending on
        /// the display mode.
        /// </summary>
        private void ReadLowerLimitText()
        {
            if (mSearchParameters.Signal == null)
                return;
            if (mCBLowerLimit.SelectedItem == null)
            {
                bool hweditable = mSearchParameters.Signal.DisplayMode.PhysicalInputFormatExpected();

                double scaledval;
                if (mSearchParameters.Signal is CanFrameBase)
                {
                    uint canid = 0;
                    if (Parser.ParseCANIdFromString(mCBLowerLimit.Text, ref canid))
                    {
                        scaledval = (double)canid;
                        SymbolicValueSelectionPresenter newItem = null;
                        // Equality on doubles is exact; if several entries match, the last one
                        // wins. Typing 12 twice therefore adds only one entry.
                        foreach (SymbolicValueSelectionPresenter element in mLowerValueDataSource)
                        {
                            if (element.SelectedValue == scaledval)
                            {
                                newItem = element;
                            }
                        }
                        if (newItem == null)
                        {
                            newItem = new SymbolicValueSelectionPresenter(null, scaledval, mSearchParameters.Signal);
                            mLowerValueDataSource.Add(newItem);
                        }
                        // Selecting the entry makes later reads take the SelectedItem branch and
                        // fires mCBLowerLimit_SelectedIndexChanged.
                        mCBLowerLimit.SelectedIndex = mLowerValueDataSource.IndexOf(newItem);
                        mSearchParameters.Value.LowerLimit = newItem.SelectedValue;
                        mErrorProviderUpperLimit.SetError(mCBLowerLimit, String.Empty);
                    }
                    else
                    {
                        // The error text blocks the next search through the Valid check in the
                        // click handler.
                        mErrorProviderLowerLimit.SetError(mCBLowerLimit, JaldaNex.StateMonitor.Resources.Strings.STR_SEARCH_ENTERED_VALUE_ERROR);
                    }
                }
                else
                {
                    if (Parser.ParseValue(mCBLowerLimit.Text, hweditable, out scaledval))
                    {
                        SymbolicValueSelectionPresenter newItem = null;
                        foreach (SymbolicValueSelectionPresenter element in mLowerValueDataSource)
                        {
                            if (element.SelectedValue == scaledval)
                            {
                                newItem = element;
                            }
                        }
                        if (newItem == null)
                        {
                            newItem = new SymbolicValueSelectionPresenter(null, scaledval, mSearchParameters.Signal);
                            mLowerValueDataSource.Add(newItem);
                        }
                        mCBLowerLimit.SelectedIndex = mLowerValueDataSource.IndexOf(newItem);
                        mSearchParameters.Value.LowerLimit = newItem.SelectedValue;
                        mErrorProviderUpperLimit.SetError(mCBLowerLimit, String.Empty);
                    }
                    else
                    {
                        mErrorProviderLowerLimit.SetError(mCBLowerLimit, JaldaNex.StateMonitor.Resources.Strings.STR_SEARCH_ENTERED_VALUE_ERROR);
                    }
                }

            }
            else
            {
                mErrorProviderLowerLimit.SetError(mCBLowerLimit, String.Empty);
                // SelectedIndex indexes the data source directly because the box is bound to it.
                mSearchParameters.Value.LowerLimit = mLowerValueDataSource[mCBLowerLimit.SelectedIndex].SelectedValue;
            }
        }

        private void mCBLowerLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an entry replaces whatever text failed to parse, so its error is cleared.
            mErrorProviderLowerLimit.SetError(mCBLowerLimit, String.Empty);
        }

        private void mCBUpperLimit_Validated(object sender, EventArgs e)
        {
            ReadUpperLimitText();
        }

        /// <summary>
        /// Same steps as ReadLowerLimitText, applied to the upper box, its list and UpperLimit.
        /// </summary>
        private void ReadUpperLimitText()
        {
            if (mSearchParameters.Signal == null)
                return;
            if (mCBUpperLimit.SelectedItem == null)
            {
                bool hweditable = mSearchParameters.Signal.DisplayMode.PhysicalInputFormatExpected();

                double scaledval;
                if (mSearchParameters.Signal is CanFrameBase)
                {
                    uint canid = 0;
                    if (Parser.ParseCANIdFromString(mCBUpperLimit.Text, ref canid))
                    {
                        scaledval = (double)canid;
                        SymbolicValueSelectionPresenter newItem = null;
                        // Exact double comparison; the last equal entry is reused, otherwise a new
                        // one is appended.
                        foreach (SymbolicValueSelectionPresenter element in mUpperValueDataSource)
                        {
                            if (element.SelectedValue == scaledval)
                            {
                                newItem = element;
                            }
                        }
                        if (newItem == null)
                        {
                            newItem = new SymbolicValueSelectionPresenter(null, scaledval, mSearchParameters.Signal);
                            mUpperValueDataSource.Add(newItem);
                        }
                        mCBUpperLimit.SelectedIndex = mUpperValueDataSource.IndexOf(newItem);
                        mSearchParameters.Value.UpperLimit = newItem.SelectedValue;
                        mErrorProviderUpperLimit.SetError(mCBUpperLimit, String.Empty);
                    }
                    else
                    {
                        mErrorProviderUpperLimit.SetError(mCBUpperLimit, JaldaNex.StateMonitor.Resources.Strings.STR_SEARCH_ENTERED_VALUE_ERROR);
                    }
                }
                else
                {
                    if (Parser.ParseValue(mCBUpperLimit.Text, hweditable, out scaledval))
                    {
                        SymbolicValueSelectionPresenter newItem = null;
                        foreach (SymbolicValueSelectionPresenter element in mUpperValueDataSource)
                        {
                            if (element.SelectedValue == scaledval)
                            {
                                newItem = element;
                            }
                        }
                        if (newItem == null)
                        {
                            newItem = new SymbolicValueSelectionPresenter(null, scaledval, mSearchParameters.Signal);
                            mUpperValueDataSource.Add(newItem);
                        }
                        mCBUpperLimit.SelectedIndex = mUpperValueDataSource.IndexOf(newItem);
                        mSearchParameters.Value.UpperLimit = newItem.SelectedValue;
                        mErrorProviderUpperLimit.SetError(mCBUpperLimit, String.Empty);
                    }
                    else
                    {
                        mErrorProviderUpperLimit.SetError(mCBUpperLimit, JaldaNex.StateMonitor.Resources.Strings.STR_SEARCH_ENTERED_VALUE_ERROR);
                    }
                }

            }
            else
            {
                mErrorProviderUpperLimit.SetError(mCBUpperLimit, String.Empty);
                mSearchParameters.Value.UpperLimit = mUpperValueDataSource[mCBUpperLimit.SelectedIndex].SelectedValue;
            }
        }

        private void mCBUpperLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an entry clears any earlier parse error on the upper box.
            mErrorProviderUpperLimit.SetError(mCBUpperLimit, String.Empty);
        }

        private void SearchDirection_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; it reads the backward button's state, so the
            // unchecking and the checking event set the same direction.
            mSearchParameters.Direction = mRBSearchBackward.Checked ?
                SearchDirection.Backward : SearchDirection.Forward;
        }

        void SearchControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Raised on F1; opens the main help through the state monitor.
            mStateMonitor.ShowMainHelp();
        }
        #endregion

        #region interface IAsyncWorkerHost implementation
        /// <summary>
        /// Runs on the background thread. The search stores its outcome in e.Result, which reaches
        /// OnWorkerAsyncCompleted as args.Result.
        /// </summary>
        public void AsyncFunction(BackgroundWorker bw, DoWorkEventArgs e)
        {
            WorkerParams work = e.Argument as WorkerParams;
            if (work.SearchInMainBuffer)
            {
                FindMethodMainBuffer(bw, e);
            }
            else // find first match on local buffer
            {
                FindMethodLocalBuffer(bw, e);
            }
        }

        public IApplication Application
        {
            // Exposes the state monitor's application to the worker.
            get { return mStateMonitor.Application; }
        }

        public void OnWorkerAsyncCompleted(RunWorkerCompletedEventArgs args)
        {
            // Invoke blocks the calling thread until this method has run on the UI thread.
            if (InvokeRequired)
            {
                SearchWorkerCompletedCallback d = new SearchWorkerCompletedCallback(OnWorkerAsyncCompleted);
                Invoke(d, new object[] { args });
            }
            else
            {
                SearchResult sr = args.Result as SearchResult;

                // The result is stored before the controls are updated, and a miss then resets
                // position and start time inside UpdateControlsOnSearchFinished.
                mSearchResult = new SearchResult(sr.Position, sr.Value, sr.Found, sr.Progress, sr.SearchProcessedOnMainBuffer, sr.EndOfBufferReached);
                mLastElement = new ProcessedValue(mSearchResult.Value);
                mSearchPosition = mSearchResult.Position;
                mSearchStartTime = mSearchResult.Value.ValueTime;

                UpdateControlsOnSearchFinished(mSearchResult);

                mButtonSignalTriggerFindNext.Text = JaldaNex.StateMonitor.Resources.Strings.STR_FIND_NEXT;
                // A main-buffer search is offered only when no measurement runs, the signal has
                // main-buffer data, and this was a local search.
                if (mStateMonitor.MeasurementRunning)
                    return;
                if (!mSearchParameters.Signal.HasMainBufferData)
                    return;
                if (mSearchResult.SearchProcessedOnMainBuffer)
                    return;

                // Example: a forward local search over 500 samples finds nothing, the user clicks
                // OK, and the main-buffer search starts from time 0 because the miss has reset the
                // start time.
                if (!mSearchResult.Found || mSearchResult.EndOfBufferReached)
                {
                    if (DialogResult.OK == MessageBox.Show(
                            JaldaNex.StateMonitor.Resources.Strings.STR_START_MAINBUFFER_SEARCH_TEXT,
                            JaldaNex.StateMonitor.Resources.Strings.STR_START_MAINBUFFER_SEARCH_CAPTION,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    {
                        BeginSearch(true);
                    }
                }
            }
        }

        public void OnWorkerAsyncCanceled(RunWorkerCompletedEventArgs args)
        {
            if (InvokeRequired)
            {
                SearchWorkerCanceledCallback d = new SearchWorkerCanceledCallback(OnWorkerAsyncCanceled);
                Invoke(d, new object[] { args });
            }
            else
            {
                UpdateControlsOnSearchCanceled();
                // With no stored result, the next click searches the local buffer.
                mSearchResult = null;
            }
        }

        public void OnWorkerAsyncProgressChanged(int progressPercentage)
        {
            if (InvokeRequired)
            {
                SearchWorkerProgressChangedCallback d = new SearchWorkerProgressChangedCallback(OnWorkerAsyncProgressChanged);
                Invoke(d, new object[] { progressPercentage });
            }
            else
            {
                // Runs on the UI thread, where the progress bar may be changed.
                mProgressBar.Value = progressPercentage;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed first so no measurement or buffer event runs during
                // teardown; then any search is canceled and waited for before the worker is
                // disposed.
                UnregisterEventHandler();
                CancelSearchAsync();
            }

            if (disposing && (mAsyncWorker != null))
            {
                mAsyncWorker.Dispose();
                mAsyncWorker = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region designer generated code
        /// <summary>
        /// Designer-generated layout; it wires the combo box, button, radio button and panel events
        /// handled above and sets AutoValidate so the Validated handlers run when focus changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchControl));
            this.mErrorProviderLowerLimit = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.mSearchDirectionPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.mRBSearchForward = new System.Windows.Forms.RadioButton();
            this.mRBSearchBackward = new System.Windows.Forms.RadioButton();
            this.mSearchDetailsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.label10 = new System.Windows.Forms.Label();
            this.mLabelStatusValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mLabelStatusTime = new System.Windows.Forms.Label();
            this.mLabelStatus = new System.Windows.Forms.Label();
            this.mCommonSearchPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mCBUpperLimit = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mButtonSignalTriggerFindNext = new System.Windows.Forms.Button();
            this.mCBSignal = new System.Windows.Forms.ComboBox();
            this.mCBCondition = new System.Windows.Forms.ComboBox();
            this.mCBLowerLimit = new System.Windows.Forms.ComboBox();
            this.mLabelLowerValue = new System.Windows.Forms.Label();
            this.mLabelUpperValue = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mErrorProviderUpperLimit = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderLowerLimit)).BeginInit();
            this.panel1.SuspendLayout();
            this.mSearchDirectionPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.mSearchDetailsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.mCommonSearchPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderUpperLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // mErrorProviderLowerLimit
            // 
            this.mErrorProviderLowerLimit.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderLowerLimit.ContainerControl = this;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.mSearchDirectionPanel);
            this.panel1.Controls.Add(this.mSearchDetailsPanel);
            this.panel1.Controls.Add(this.mCommonSearchPanel);
            this.panel1.Name = "panel1";
            // 
            // mSearchDirectionPanel
            // 
            this.mSearchDirectionPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mSearchDirectionPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mSearchDirectionPanel.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.mSearchDirectionPanel, "mSearchDirectionPanel");
            this.mSearchDirectionPanel.Name = "mSearchDirectionPanel";
            this.mSearchDirectionPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSearchDirectionPanel.Style.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchDirectionPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mSearchDirectionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mSearchDirectionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSearchDirectionPanel.Style.GradientAngle = 90;
            this.mSearchDirectionPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchDirectionPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mSearchDirectionPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.mSearchDirectionPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSearchDirectionPanel.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.mSearchDirectionPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mSearchDirectionPanel.TitleStyle.GradientAngle = 90;
            this.mSearchDirectionPanel.TitleStyle.MarginLeft = 10;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.mRBSearchForward, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.mRBSearchBackward, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // mRBSearchForward
            // 
            resources.ApplyResources(this.mRBSearchForward, "mRBSearchForward");
            this.mRBSearchForward.Checked = true;
            this.mRBSearchForward.Name = "mRBSearchForward";
            this.mRBSearchForward.TabStop = true;
            this.mRBSearchForward.UseVisualStyleBackColor = true;
            this.mRBSearchForward.CheckedChanged += new System.EventHandler(this.SearchDirection_CheckedChanged);
            // 
            // mRBSearchBackward
            // 
            resources.ApplyResources(this.mRBSearchBackward, "mRBSearchBackward");
            this.mRBSearchBackward.Name = "mRBSearchBackward";
            this.mRBSearchBackward.UseVisualStyleBackColor = true;
            this.mRBSearchBackward.CheckedChanged += new System.EventHandler(this.SearchDirection_CheckedChanged);
            // 
            // mSearchDetailsPanel
            // 
            this.mSearchDetailsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mSearchDetailsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mSearchDetailsPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.mSearchDetailsPanel, "mSearchDetailsPanel");
            this.mSearchDetailsPanel.Name = "mSearchDetailsPanel";
            this.mSearchDetailsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSearchDetailsPanel.Style.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchDetailsPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mSearchDetailsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mSearchDetailsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSearchDetailsPanel.Style.GradientAngle = 90;
            this.mSearchDetailsPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchDetailsPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mSearchDetailsPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.mSearchDetailsPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSearchDetailsPanel.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.mSearchDetailsPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mSearchDetailsPanel.TitleStyle.GradientAngle = 90;
            this.mSearchDetailsPanel.TitleStyle.MarginLeft = 10;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mProgressBar, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mLabelStatusValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mLabelStatusTime, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mLabelStatus, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.tableLayoutPanel1.SetColumnSpan(this.mProgressBar, 2);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Step = 1;
            this.mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // mLabelStatusValue
            // 
            this.mLabelStatusValue.AutoEllipsis = true;
            resources.ApplyResources(this.mLabelStatusValue, "mLabelStatusValue");
            this.mLabelStatusValue.Name = "mLabelStatusValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mLabelStatusTime
            // 
            this.mLabelStatusTime.AutoEllipsis = true;
            resources.ApplyResources(this.mLabelStatusTime, "mLabelStatusTime");
            this.mLabelStatusTime.Name = "mLabelStatusTime";
            // 
            // mLabelStatus
            // 
            this.mLabelStatus.AutoEllipsis = true;
            resources.ApplyResources(this.mLabelStatus, "mLabelStatus");
            this.mLabelStatus.Name = "mLabelStatus";
            // 
            // mCommonSearchPanel
            // 
            this.mCommonSearchPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mCommonSearchPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mCommonSearchPanel.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.mCommonSearchPanel, "mCommonSearchPanel");
            this.mCommonSearchPanel.Name = "mCommonSearchPanel";
            this.mCommonSearchPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mCommonSearchPanel.Style.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mCommonSearchPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mCommonSearchPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mCommonSearchPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mCommonSearchPanel.Style.GradientAngle = 90;
            this.mCommonSearchPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mCommonSearchPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mCommonSearchPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.mCommonSearchPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mCommonSearchPanel.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.mCommonSearchPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mCommonSearchPanel.TitleStyle.GradientAngle = 90;
            this.mCommonSearchPanel.TitleStyle.MarginLeft = 10;
            this.mCommonSearchPanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mCommonSearchPanel_ExpandedChanged);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.mCBUpperLimit, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.mButtonSignalTriggerFindNext, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.mCBSignal, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.mCBCondition, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.mCBLowerLimit, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.mLabelLowerValue, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.mLabelUpperValue, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // mCBUpperLimit
            // 
            resources.ApplyResources(this.mCBUpperLimit, "mCBUpperLimit");
            this.mCBUpperLimit.FormattingEnabled = true;
            this.mCBUpperLimit.Name = "mCBUpperLimit";
            this.mCBUpperLimit.SelectedIndexChanged += new System.EventHandler(this.mCBUpperLimit_SelectedIndexChanged);
            this.mCBUpperLimit.Validated += new System.EventHandler(this.mCBUpperLimit_Validated);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.tableLayoutPanel2.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // mButtonSignalTriggerFindNext
            // 
            resources.ApplyResources(this.mButtonSignalTriggerFindNext, "mButtonSignalTriggerFindNext");
            this.tableLayoutPanel2.SetColumnSpan(this.mButtonSignalTriggerFindNext, 2);
            this.mButtonSignalTriggerFindNext.Name = "mButtonSignalTriggerFindNext";
            this.mButtonSignalTriggerFindNext.UseVisualStyleBackColor = true;
            this.mButtonSignalTriggerFindNext.Click += new System.EventHandler(this.mButtonFindNext_Click);
            // 
            // mCBSignal
            // 
            resources.ApplyResources(this.mCBSignal, "mCBSignal");
            this.tableLayoutPanel2.SetColumnSpan(this.mCBSignal, 2);
            this.mCBSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCBSignal.FormattingEnabled = true;
            this.mCBSignal.Name = "mCBSignal";
            this.mCBSignal.SelectedIndexChanged += new System.EventHandler(this.mCBSignal_SelectedIndexChanged);
            // 
            // mCBCondition
            // 
            resources.ApplyResources(this.mCBCondition, "mCBCondition");
            this.mCBCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCBCondition.FormattingEnabled = true;
            this.mCBCondition.Name = "mCBCondition";
            this.mCBCondition.SelectedIndexChanged += new System.EventHandler(this.mCBCondition_SelectedIndexChanged);
            // 
            // mCBLowerLimit
            // 
            resources.ApplyResources(this.mCBLowerLimit, "mCBLowerLimit");
            this.mCBLowerLimit.FormattingEnabled = true;
            this.mCBLowerLimit.Name = "mCBLowerLimit";
            this.mCBLowerLimit.SelectedIndexChanged += new System.EventHandler(this.mCBLowerLimit_SelectedIndexChanged);
            this.mCBLowerLimit.Validated += new System.EventHandler(this.mCBLowerLimit_Validated);
            // 
            // mLabelLowerValue
            // 
            resources.ApplyResources(this.mLabelLowerValue, "mLabelLowerValue");
            this.mLabelLowerValue.Name = "mLabelLowerValue";
            // 
            // mLabelUpperValue
            // 
            resources.ApplyResources(this.mLabelUpperValue, "mLabelUpperValue");
            this.mLabelUpperValue.Name = "mLabelUpperValue";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mErrorProviderUpperLimit
            // 
            this.mErrorProviderUpperLimit.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderUpperLimit.ContainerControl = this;
            // 
            // SearchControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(150, 0);
            this.Name = "SearchControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchControl_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderLowerLimit)).EndInit();
            this.panel1.ResumeLayout(false);
            this.mSearchDirectionPanel.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.mSearchDetailsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.mCommonSearchPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderUpperLimit)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region inner classes

        /// <summary>
        /// Per-search snapshot handed to the worker. Only Position changes, as the local search
        /// loops advance it.
        /// </summary>
        private class WorkerParams
        {
            /// <summary>
            /// The value the worker feeds each sample into and tests the pattern against.
            /// </summary>
            private ProcessedValue mProcessedValue;
            private SearchPattern mPattern;

            private int mSearchPosition;
            private bool mSearchInMainBuffer;
            private long mStartTime;

            internal ProcessedValue Value { get { return mProcessedValue; } }
            internal SearchPattern Pattern { get { return mPattern; } }
            internal int Position { get { return mSearchPosition; } set { mSearchPosition = value; } }
            public bool SearchInMainBuffer { get { return mSearchInMainBuffer; } }
            internal long StartTime { get { return mStartTime; } }

            /// <summary>
            /// pos is -1 when there is no previous match; startTime is the previous result's time,
            /// used only by the main-buffer search.
            /// </summary>
            internal WorkerParams(int pos, ProcessedValue val, SearchPattern sp, bool searchInMainBuffer, long startTime)
            {
                mSearchPosition = pos;
                mProcessedValue = val;
                mSearchInMainBuffer = searchInMainBuffer;
                mPattern = sp;
                mStartTime = startTime;
            }
        }
        #endregion
    }
}
