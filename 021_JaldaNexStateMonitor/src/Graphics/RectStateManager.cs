/*
 * Turns a stream of timed samples for one monitored signal into drawable state items, and answers
 * time lookups over them. ReceiveSample groups samples that fall within one pixel's duration
 * (reqPixDurForTwoStateTrans). A group with more than one value change becomes an overlapped
 * StateTiming band; otherwise samples open or extend HistoryItem states through UpdateRealState
 * and AddHistoryItem. Each item is added to mScene, and handled sample times are logged in
 * mSampleList, which the sample painter draws and the Get*Sample queries read. World-section
 * events and Repaint refresh the scene's view, the pixel duration and the missing-data and
 * initial-value markers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitorServices;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Graphics
{
    ///
    /// Manager maintains a log of the latest sample values for state visualization.
    ///
    internal class RectStateManager : ISceneManager, IDisposable
    {
        private int yTranslationOffset = 0;
        public int YTranslationOffset
        {
            get { return yTranslationOffset; }
            set
            {
                // Comparing before assigning matters in the constructor: YTranslationOffset = 0
                // runs there before mScene exists, and because the field already holds 0,
                // OnWorldSectionChanged, which calls mScene.UpdateWorldSection, is not reached.
                if (value != yTranslationOffset)
                {
                    yTranslationOffset = value;
                    OnWorldSectionChanged(this, null);
                }
            }
        }

        public double HeightScale { get; set; }
        public int DefaultHeight { get; set; }

        private IDrawingScene mScene = null;
        /// <summary>
        /// Real states in time order; the last element is the current state, whose EndTimeNs is
        /// moved forward as samples arrive.
        /// </summary>
        private SortedCircularList<IHistoryItem> mHistoryItems = null;

        /// <summary>
        /// Samples collected for the pixel window being filled; ReceiveSample flushes and clears
        /// them once a sample passes mNextPixelPosition.
        /// </summary>
        private List<JaldaNex.StateMonitorServices.SamplingValue> mPixelValues = new List<SamplingValue>();
        /// <summary>
        /// Times of the samples placed into states; passed by ref to the painter, which draws them.
        /// </summary>
        private SortedCircularList<ViewSamplePoint> mSampleList;
        /// <summary>
        /// Overlapped bands in time order; the last one is stretched while value changes keep
        /// crowding into pixels.
        /// </summary>
        private SortedCircularList<StateTiming> mOverlappedStates;
        private IMonitoredSignal mOwner = null;

        /// <summary>
        /// End time of the current pixel window; samples at or before it join mPixelValues.
        /// </summary>
        private long mNextPixelPosition = 0;
        /// <summary>
        /// Value changes seen inside the current window after its first sample; more than one makes
        /// the window an overlapped band.
        /// </summary>
        private int mNumStateTransitionWithinThePixel = 0;

        /// <summary>
        /// Sample behind the open real state; null before the first sample and while an overlapped
        /// band is current.
        /// </summary>
        private SamplingValue mLastDisplayedState = null;
        /// <summary>
        /// Previous sample given to ReceiveSample; null until the first sample and after ClearData,
        /// which sends the next sample down the first-sample path.
        /// </summary>
        private SamplingValue mLastReceivedSample = null;
        private bool mShowStateLabels = false;
        private bool mDrawMissingData = false;

        private ViewSamplePoint.Painter samplePainter;
        private MissingDataItem missingDataLeftSide;
        private MissingDataItem missingDataRightSide;
        private InitValueItem initValueItem;

        private IStateMonitor              mStateMonitor;
        private GraphicsLayoutManager mLayoutManager;

        /// <summary>
        /// Minimum time span of one pixel column, re-read from the layout manager on each
        /// world-section change, so grouping follows the zoom level.
        /// </summary>
        private long reqPixDurForTwoStateTrans;

        private RectStateManager() { }

        /// <summary>
        /// The scene must exist before OnWorldSectionChanged runs, because that handler updates
        /// mScene and, with no samples yet, adds the initial-value item; world-section events are
        /// subscribed last.
        /// </summary>
        public RectStateManager(IMonitoredSignal owner, RenderingFactory sceneFactory, IStateMonitor sm, GraphicsLayoutManager layoutManager)
        {
            mOwner = owner;
            mStateMonitor = sm;
            mLayoutManager = layoutManager;
            mOwner.ConfigurationModified += new EventHandler<EventArgs>(mOwner_ConfigurationModified);
            mDrawMissingData = mOwner.DrawMissingData;

            YTranslationOffset = 0;
            DefaultHeight = 24; // px
            HeightScale = 1;

            mHistoryItems = new SortedCircularList<IHistoryItem>(10000);
            mSampleList = new SortedCircularList<ViewSamplePoint>(30000);
            mOverlappedStates = new SortedCircularList<StateTiming>(2000);
            mScene = sceneFactory.CreateScene(mLayoutManager.WorldSection.DeepCopy(),1);

            // Sets reqPixDurForTwoStateTrans before any sample arrives; the sample list is still
            // empty, so HandleMissingData adds the initial-value item here.
            OnWorldSectionChanged(this, null);

            mScene.Background.DefaultBorderColor = GraphicsLayoutManager.Colors.StateBorderColor;
            mScene.Background.DefaultPointColor = GraphicsLayoutManager.Colors.StateBorderColor;
            mScene.Background.DefaultLineColor = GraphicsLayoutManager.Colors.StateBorderColor;

            // The painter takes the list field by ref; ClearData empties the scene and must create
            // and add a new painter.
            samplePainter = new ViewSamplePoint.Painter(ref mSampleList, mStateMonitor.Configuration);
            mScene.AddItem(samplePainter);

            mLayoutManager.WorldSection.WorldRectChanged += OnWorldSectionChanged;
            mLayoutManager.WorldSection.ScreenRectChanged += OnWorldSectionChanged;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribes from the owner and world-section events so they stop reaching this
        /// instance; mScene is set to null, so a second call skips disposing it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mOwner.ConfigurationModified -= mOwner_ConfigurationModified;
                mLayoutManager.WorldSection.ScreenRectChanged -= OnWorldSectionChanged;
                mLayoutManager.WorldSection.WorldRectChanged -= OnWorldSectionChanged;

                if (mScene != null)
                {
                    mScene.Dispose();
                    mScene = null;
                }
            }
        }

        private void AddViewSamplePoint(long sampletimeNs)
        {
            mSampleList.Add(new ViewSamplePoint(sampletimeNs));
        }

        /// <summary>
        /// Ends the newest history item at sampletimeNs and logs the time; with no history item it
        /// only logs.
        /// </summary>
        private void UpdateCurrentState(long sampletimeNs)
        {
            AddViewSamplePoint(sampletimeNs);

            if (mHistoryItems.Count > 0)
            {
                mHistoryItems[mHistoryItems.Count - 1].EndTimeNs = sampletimeNs;
                mScene.SetDirty();
            }
        }

        /// <summary>
        /// Only called while a previous sample exists, so mLastReceivedSample is non-null here. A
        /// change counts as a transition only when the window already holds a sample: values A
        /// (empty window), B, A give counts 0, 1, 2, so the window turns overlapped.
        /// </summary>
        private void AddToPixelValues(SamplingValue sample)
        {
            AddViewSamplePoint(sample.Time);

            if (sample.PhysValue != mLastReceivedSample.PhysValue)
            {
                if (mPixelValues.Count > 0)
                {
                    mNumStateTransitionWithinThePixel += 1;
                }

                // if the last real state has a smaller time length than pixel than merge the merge value into the state
                var lastHistoryItem = mHistoryItems.Count > 0 ? mHistoryItems[mHistoryItems.Count - 1] : null;

                if (lastHistoryItem != null)
                {
                    // A last real state shorter than one pixel gets the newest value of the
                    // window; its start and end times stay as they are.
                    if (lastHistoryItem.EndTimeNs - lastHistoryItem.StartTimeNs < reqPixDurForTwoStateTrans)
                    {
                        lastHistoryItem.StateValue = new Value(sample); // add merged value
                    }
                }
            }

            mPixelValues.Add(sample);
        }

        /// <summary>
        /// Used when a window closes with no grouped samples. While a band is current, a sample
        /// later than the band's end first reopens a real state at the last received sample, so the
        /// state resumes from that value before sample is applied.
        /// </summary>
        protected void AddRealState(SamplingValue sample)
        {
            if (mLastDisplayedState == null)
            {
                if (mOverlappedStates.Count > 0)
                {
                    if (mPixelValues.Count > 0)
                    {
                        mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = sample.Time;
                    }

                    // Only a positive gap after the band's end reopens a state; otherwise sample
                    // is applied directly.
                    if (sample.Time - mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs > 0)
                    {
                        UpdateRealState(mLastReceivedSample);
                    }
                }
            }

            UpdateRealState(sample);
        }

        /// <summary>
        /// Flushes the grouped samples once sample s lands beyond the window; s is applied after
        /// the group.
        /// </summary>
        protected void AddOverlappedState(SamplingValue s)
        {
            if (mNumStateTransitionWithinThePixel > 1)
            {
                // A band is already current, so it is stretched to the last grouped sample instead
                // of adding a new one.
                if (mLastDisplayedState == null && mOverlappedStates.Count > 0)
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = mPixelValues[mPixelValues.Count - 1].Time;
                    mScene.SetDirty();
                }
                else
                {
                    // Leaving a real state: it is ended at the first grouped sample and loses its
                    // newest mark, and clearing mLastDisplayedState puts the manager into band
                    // mode.
                    if (mLastDisplayedState != null)
                    {
                        UpdateCurrentState(mPixelValues[0].Time);
                        mHistoryItems[mHistoryItems.Count - 1].IsNewestItem = false;
                        mLastDisplayedState = null;
                    }

                    // The band spans the first to the last grouped sample and stays open-ended
                    // until a later band follows it.
                    StateTiming state = new StateTiming(mStateMonitor, mPixelValues[0].Time, mPixelValues[mPixelValues.Count - 1].Time, mDrawMissingData);
                    state.OpenEnded = true;

                    if (mOverlappedStates.Count > 0)
                    {
                        // here we know that remaining point is no overlapped, update this information
                        mOverlappedStates[mOverlappedStates.Count - 1].OpenEnded = false;
                    }

                    mOverlappedStates.Add(state);
                    mScene.AddItem(state);
                }

                // Both band edges are logged as sample points.
                AddViewSamplePoint(mPixelValues[0].Time);
                AddViewSamplePoint(mPixelValues[mPixelValues.Count - 1].Time);

                // A gap after the group longer than one pixel ends band mode. With a duration of
                // 100 and the last grouped sample at 1090, s at 1250 (gap 160) resumes real
                // states, while s at 1150 (gap 60) stretches the band to 1150.
                if ((s.Time - mPixelValues[mPixelValues.Count - 1].Time) > reqPixDurForTwoStateTrans)
                {
                    UpdateRealState(mPixelValues[mPixelValues.Count - 1]);
                    UpdateRealState(s);
                }
                else
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = s.Time;
                    // mLastDisplayedState stays null so the next flush or AddRealState treats the
                    // band as current.
                    mLastDisplayedState = null;
                }
            }
            else
            {
                // The time delta between first sample in pixel and last overlapped sample
                // will be drawn as overlapped. Therefore last drawn state is not extended and
                // not updated.
                if (mLastDisplayedState == null && mOverlappedStates.Count > 0)
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = mPixelValues[mPixelValues.Count - 1].Time;
                }
                else
                {
                    // No band is current: the first grouped sample changes or extends the open
                    // real state first.
                    UpdateRealState(mPixelValues[0]);
                }

                // The last grouped sample and then s are applied in time order, each closing or
                // extending the state at a value change.
                UpdateRealState(mPixelValues[mPixelValues.Count - 1]);
                UpdateRealState(s);
            }
        }

        /// <summary>
        /// Opens a state when none is displayed, starts a new one when PhysValue changed, otherwise
        /// extends the current one; afterwards later comparisons use this sample's PhysValue.
        /// </summary>
        private void UpdateRealState(SamplingValue sample)
        {
            if (mLastDisplayedState == null)
            {
                // create this state
                AddHistoryItem(sample);
                AddViewSamplePoint(sample.Time);
            }
            else if (sample.PhysValue != mLastDisplayedState.PhysValue)
            {
                // state changed create a new one
                UpdateCurrentState(sample.Time);
                AddHistoryItem(sample);
                AddViewSamplePoint(sample.Time);
            }
            else
            {
                // state has not changed, extend current state
                UpdateCurrentState(sample.Time);
            }

            mLastDisplayedState = sample;
        }

        /// <summary>
        /// Builds a HistoryItem colored by the owner's color settings for the sample's PhysValue,
        /// adds it to the list and the scene, and gives the previous item an end where needed.
        /// </summary>
        private void AddHistoryItem(SamplingValue sample)
        {
            var newState = new Value(sample);
            if (!mHistoryItems.Empty)
            {
                // no state change is needed if the state is equal and the current sample position
                // is equal to the start of the last item; a history item with the length of zero
                // would probably result in duplicated transitions.
                var lastItem = mHistoryItems[mHistoryItems.Count - 1];
                if (lastItem.StateValue == newState &&
                    lastItem.StartTimeNs == sample.Time)
                {
                    return;
                }
            }

            // The previous item loses its newest mark before the new one is added.
            if (!mHistoryItems.Empty)
                mHistoryItems[mHistoryItems.Count - 1].IsNewestItem = false;

            var state = CreateHistoryItem(sample.Time, newState, mOwner.ColorSettings.GetColor4Value(sample.PhysValue));
            mHistoryItems.Add(state);

            // state transfer, extend last state to this new one
            if (mHistoryItems.Count > 1)
            {
                if (mLastReceivedSample == null)
                    return;

                // The previous item is ended at the new sample only when it started at the last
                // received sample's time.
                if (mLastReceivedSample.Time == mHistoryItems[mHistoryItems.Count - 2].StartTimeNs)
                {
                    mHistoryItems[mHistoryItems.Count - 2].EndTimeNs = sample.Time;
                }
            }

            mScene.AddItem(state);
        }

        /// <summary>
        /// Keeps three marker items. While no sample exists, the initial-value item is created once
        /// and on later calls spans 0 to the current simulation time. When the measurement is
        /// stopped and main-buffer data exists, a left marker covers buffer start to first sample
        /// and a right marker covers last sample to buffer end, each only while that edge lies
        /// inside the view; otherwise the field is cleared, so a later match creates and adds a new
        /// item.
        /// </summary>
        void HandleMissingData()
        {
            var firstSample = GetFirstSample();
            var lastSample = GetLatestSample();
            IWorldSection ws = mLayoutManager.WorldSection;

            if (firstSample == null)
            {
                if (initValueItem == null)
                {
                    initValueItem = new InitValueItem(mStateMonitor, mOwner);
                    mScene.AddItem(initValueItem);
                }
                else
                {
                    initValueItem.SetRange(0, mStateMonitor.CurrentSimulationTime());
                }
            }

            if (!mStateMonitor.MeasurementRunning && mOwner.HasMainBufferData)
            {
                var mainBufferDataBegin = mOwner.HostObject.GetOldestMainBufferTimestamp();
                var mainBufferDataEnd = mOwner.HostObject.GetNewestMainBufferTimestamp();

                if (firstSample != null && firstSample.Time > ws.XMin && mainBufferDataBegin < firstSample.Time)
                {
                    if (missingDataLeftSide == null)
                    {
                        missingDataLeftSide = new MissingDataItem(mainBufferDataBegin, firstSample.Time, true);
                        mScene.AddItem(missingDataLeftSide);
                    }
                    else
                    {
                        missingDataLeftSide.SetRange(mainBufferDataBegin, firstSample.Time);
                    }
                }
                else
                {
                    missingDataLeftSide = null;
                }

                if (lastSample.Time < ws.XMax && lastSample.Time < mainBufferDataEnd)
                {
                    if (missingDataRightSide == null)
                    {
                        missingDataRightSide = new MissingDataItem(lastSample.Time, mainBufferDataEnd, false);
                        mScene.AddItem(missingDataRightSide);
                    }
                    else
                    {
                        missingDataRightSide.SetRange(lastSample.Time, mainBufferDataEnd);
                    }
                }
                else
                {
                    missingDataRightSide = null;
                }
            }
        }

        /// <summary>
        /// Copies the layout's section, keeps its x values, places this row vertically through
        /// YTranslationOffset and fixes the world y offset at -15. The pixel duration is re-read,
        /// so only samples that arrive later are grouped at the new zoom; existing states are not
        /// regrouped.
        /// </summary>
        void OnWorldSectionChanged(object sender, EventArgs e)
        {
            var updatedSection = mLayoutManager.WorldSection.DeepCopy();
            updatedSection.ScreenOffset = new Point<int>(updatedSection.ScreenOffset.x, yTranslationOffset); // overwrite y-offset
            updatedSection.WorldOffset = new Point<long>(updatedSection.WorldOffset.x, -15); // overwrite y-offset
            reqPixDurForTwoStateTrans = mLayoutManager.MinRequiredPixelDurationForState;

            mScene.UpdateWorldSection(updatedSection);

            HandleMissingData();
        }

        /// <summary>
        /// DrawMissingData is pushed to each history item and band only when the flag changed; the
        /// scene is marked dirty in both cases.
        /// </summary>
        void mOwner_ConfigurationModified(object sender, EventArgs e)
        {
            if (mDrawMissingData != mOwner.DrawMissingData)
            {
                mDrawMissingData = mOwner.DrawMissingData;
                foreach (var historyItem in mHistoryItems)
                {
                    historyItem.DrawMissingData = mDrawMissingData;
                }
                foreach (StateTiming state in mOverlappedStates)
                {
                    state.DrawMissingData = mDrawMissingData;
                }
            }
            mScene.SetDirty();
        }

        /// <summary>
        /// Recolors each history item from its state value, leaving items with a null value as they
        /// are; labels are toggled only when ShowStateLabels differs from the cached
        /// mShowStateLabels, which is then updated.
        /// </summary>
        public void ApplyConfiguration()
        {
            bool showStateLabelsChanged = mShowStateLabels != mStateMonitor.Configuration.ShowStateLabels;

            foreach (IHistoryItem state in mHistoryItems)
            {
                Value stateValue = state.StateValue;
                if (stateValue != null)
                {
                    state.Color = mOwner.ColorSettings.GetColor4Value(stateValue.Phys);
                }
                if (showStateLabelsChanged)
                {
                    state.ShowLabel = mStateMonitor.Configuration.ShowStateLabels;
                }
                state.Refresh();
            }

            mShowStateLabels = mStateMonitor.Configuration.ShowStateLabels;

            if (initValueItem != null)
            {
                initValueItem.ShowLabel = mShowStateLabels;
                initValueItem.DrawSolid = mStateMonitor.Configuration.ShowInitialValues;
            }

            mScene.SetDirty();
        }


        /// <summary>
        /// Simulation time at the previous repaint; a later time marks the scene dirty so growing
        /// states are redrawn.
        /// </summary>
        private long lastRepaintTime = 0;
        private bool wasVisibleOnLastRepaint = true;
        public void Repaint(System.Drawing.Rectangle clientRectangle)
        {
            bool isVisible = IsVisible(clientRectangle);

            // A row that just left the view still paints once; only consecutive invisible repaints
            // are skipped.
            if (!isVisible
                && !wasVisibleOnLastRepaint)
            {
                wasVisibleOnLastRepaint = false;
                return;
            }

            wasVisibleOnLastRepaint = isVisible;

            HandleMissingData();

            long currentSimTime = mStateMonitor.CurrentSimulationTime();
            // Dirty only when simulation time advanced; otherwise OnPaint works on the existing
            // scene state.
            if (currentSimTime > lastRepaintTime)
            {
                mScene.SetDirty();
            }

            lastRepaintTime = currentSimTime;
            mScene.OnPaint();
        }

        /// <summary>
        /// Hidden when the offset plus 18 px lies above the state area start or the offset lies
        /// below the client height. With the area starting at 40, offset 20 gives 38 and is hidden,
        /// offset 22 gives 40 and is visible.
        /// </summary>
        bool IsVisible(System.Drawing.Rectangle clientRectangle)
        {
            bool visible = true;

            if (YTranslationOffset + 18 < GraphicsLayoutManager.GetStateAreaYStart())
            {
                visible = false;
            }

            if (YTranslationOffset > clientRectangle.Height)
            {
                visible = false;
            }

            return visible;
        }

        public long ObjectCount
        {
            get { return mScene.ItemCount; }
        }

        public long VisibleObjectCount
        {
            get { return mScene.VisibleItems; }
        }

        /// <summary>
        /// The scene is emptied, so a new painter over mSampleList is added; the marker fields are
        /// nulled so HandleMissingData creates fresh items. Resetting mLastReceivedSample makes the
        /// next sample reset mLastDisplayedState, the window and the transition count.
        /// </summary>
        public void ClearData()
        {
            mHistoryItems.Clear();
            mSampleList.Clear();
            mOverlappedStates.Clear();
            mPixelValues.Clear();

            missingDataLeftSide = null;
            missingDataRightSide = null;
            initValueItem = null;

            mScene.Clear();

            samplePainter = new ViewSamplePoint.Painter(ref mSampleList, mStateMonitor.Configuration);
            mScene.AddItem(samplePainter);

            mLastReceivedSample = null;
        }

        /// <summary>
        /// Samples at or before mNextPixelPosition are grouped; a later sample advances the window,
        /// then either flushes the group or is applied as a state.
        /// </summary>
        public void ReceiveSample(SamplingValue sample)
        {
            if (mLastReceivedSample == null)
            {
                // The first sample opens the window [t, t + duration]: with t = 1000 and duration
                // 100, samples up to 1100 join the group.
                mNextPixelPosition = sample.Time + reqPixDurForTwoStateTrans;
                mPixelValues.Clear();
                mLastDisplayedState = null;
                mNumStateTransitionWithinThePixel = 0;
                UpdateRealState(sample);
            }
            else
            {
                if (sample.Time <= mNextPixelPosition)
                {
                    AddToPixelValues(sample);
                }
                else
                {
                    // The window moves by one pixel, or restarts at the sample when that sample
                    // jumped beyond the next window: with the end at 1100 and duration 100, a
                    // sample at 1150 moves the end to 1200, one at 1300 moves it to 1400.
                    if (sample.Time > (mNextPixelPosition + reqPixDurForTwoStateTrans))
                    {
                        mNextPixelPosition = sample.Time + reqPixDurForTwoStateTrans;
                    }
                    else
                    {
                        mNextPixelPosition = mNextPixelPosition + reqPixDurForTwoStateTrans;
                    }

                    if (mPixelValues.Count > 0)
                    {
                        AddOverlappedState(sample);
                        mPixelValues.Clear();
                        mNumStateTransitionWithinThePixel = 0;
                    }
                    else
                    {
                        // In band mode with no group, a sample within one pixel of the previous
                        // one starts a new group instead of a real state.
                        if ((mLastDisplayedState == null) && ((sample.Time - mLastReceivedSample.Time) < reqPixDurForTwoStateTrans))
                        {
                            AddToPixelValues(sample);
                        }
                        else
                        {
                            AddRealState(sample);
                        }
                    }
                }
            }

            mLastReceivedSample = sample;
        }

        public void OnMeasurementStart() { }

        public void OnMeasurementStop() { }

        /// <summary>
        /// Probes at both times and returns the points between them as ordered by
        /// ViewSamplePoint.Comparer.
        /// </summary>
        public List<ViewSamplePoint> GetSamplesRange(long startTime, long endTime)
        {
            return mSampleList.GetRange(new ViewSamplePoint(startTime), new ViewSamplePoint(endTime), new ViewSamplePoint.Comparer());
        }

        public List<ViewSamplePoint> GetAllSamples()
        {
            return mSampleList.Elements;
        }

        /// <summary>
        /// Unlike GetFirstSample, which returns null for an empty list, this returns
        /// ViewSamplePoint.Empty.
        /// </summary>
        public ViewSamplePoint GetLatestSample()
        {
            if (mSampleList.Elements.Count > 0)
            {
                return mSampleList.Elements[mSampleList.Elements.Count-1];
            }

            return ViewSamplePoint.Empty;
        }

        public ViewSamplePoint GetFirstSample()
        {
            if (mSampleList.Elements.Count > 0)
            {
                return mSampleList.Elements[0];
            }

            return null;
        }

        private HistoryItem CreateHistoryItem(long startTime, Color c)
        {
            return new HistoryItem(startTime, c, mStateMonitor, mOwner.ValueDescription, mDrawMissingData);
        }

        private HistoryItem CreateHistoryItem(long startTime, Value v, Color c)
        {
            return new HistoryItem(startTime, v, c, mStateMonitor, mOwner.ValueDescription, mDrawMissingData);
        }

        /// <summary>
        /// Locates the item with a probe built at time and a placeholder gray color, and returns it
        /// only if it starts at or before time; otherwise null.
        /// </summary>
        public IHistoryItem GetHistoryItemAt(long time)
        {
            HistoryItem hItem = CreateHistoryItem(time, Color.Gray);
            int index = mHistoryItems.GetElementIndexAt(hItem, new HistoryItemComparer());
            if (index != -1)
            {
                var item = mHistoryItems.Elements[index];
                if(item.StartTimeNs <= time)
                    return item;
            }
            return null;
        }

        public List<IHistoryItem> GetRange(long startTime, long endTime)
        {
            HistoryItem hItemBegin = CreateHistoryItem(startTime, Color.Gray);
            HistoryItem hItemEnd = CreateHistoryItem(endTime, Color.Gray);
            return mHistoryItems.GetRange(hItemBegin, hItemEnd, new HistoryItemComparer());
        }

        /// <summary>
        /// Unlike GetHistoryItemAt, the start time is not checked; when no index is found an empty
        /// Value is returned instead of null.
        /// </summary>
        public Value GetStateValueAt(long time)
        {
            HistoryItem hItem = CreateHistoryItem(time, Color.Gray);
            int index = mHistoryItems.GetElementIndexAt(hItem, new HistoryItemComparer());
            if (index != -1)
                return mHistoryItems.Elements[index].StateValue;
            return new Value();
        }
    }
}
