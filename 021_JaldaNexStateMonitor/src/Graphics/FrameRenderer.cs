/*
 * Turns the timed samples of one monitored signal into drawable states, and merges transitions too
 * dense to show apart into overlapped blocks. ReceiveSample groups samples into time windows one
 * pixel wide (MinRequiredPixelDurationForState). A sample standing alone becomes a HistoryItem
 * through UpdateRealState and AddHistoryItem, while a window holding several transitions becomes a
 * StateTiming through AddOverlappedState. Each item goes into a sorted list, which the
 * ISceneManager query methods search, and also into the drawing scene, which Repaint paints. The
 * constructor subscribes to owner and layout events, and Dispose removes those subscriptions
 * again.
 */
using System;
using System.Collections.Generic;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Interfaces;
using Drawing = System.Drawing;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitorServices;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Graphics
{
      internal class FrameRenderer : ISceneManager, IDisposable
      {
        /// <summary>
        /// Samples buffered for the current pixel window. They are flushed by AddOverlappedState
        /// and cleared once ReceiveSample crosses into a new window.
        /// </summary>
        private readonly List<SamplingValue> mPixelValues = new List<SamplingValue>();

        /// <summary>
        /// Vertical screen offset of this frame's row. OnWorldSectionChanged writes it into the
        /// scene's copy of the world section.
        /// </summary>
        private int yTranslationOffset;
        private IDrawingScene mScene;
        private Drawing.Color mBurstColor;
        private SortedCircularList<IHistoryItem> mHistoryItems;
        private SortedCircularList<ViewSamplePoint> mSampleList;
        private SortedCircularList<IStateTiming> mOverlappedStates;
        private IMonitoredSignal mOwner;
        /// <summary>
        /// End of the current pixel window in ns. Any sample starting before it is buffered instead
        /// of drawn at once.
        /// </summary>
        private long mNextPixelPosition;
        /// <summary>
        /// Number of buffered samples beyond the first. For example, three samples in one window
        /// give 2, and a value above 1 makes the window an overlapped block.
        /// </summary>
        private int mNumStateTransitionWithinThePixel;
        /// <summary>
        /// Last sample drawn as a real state. Null means the newest drawn item is an overlapped
        /// block whose end can still be extended.
        /// </summary>
        private SamplingValue mLastDisplayedState;
        /// <summary>
        /// Null until the first sample arrives and again after ClearData, which makes the next
        /// ReceiveSample start the windowing afresh.
        /// </summary>
        private SamplingValue mLastReceivedSample;
        private bool mShowBursts;
        private IStateMonitor mStateMonitor;
        private GraphicsLayoutManager mLayoutManager;

        /// <summary>
        /// This is valid only when we have animated panning. It is the one that is moved per each repaint
        /// </summary>
        public int YTranslationOffset
        {
            get { return yTranslationOffset; }
            set
            {
                // Skipping equal values avoids a needless world-section copy. It also keeps the
                // constructor's assignment of 0 from reaching OnWorldSectionChanged while mScene
                // is still null.
                if (value == yTranslationOffset)
                {
                    return;
                }

                yTranslationOffset = value;
                // Rebuilds the scene's world section so the new vertical offset takes effect.
                OnWorldSectionChanged(this, null);
            }
        }

        // These properties don't belong to this class, 
        // but have to be here for not to hold the whole GraphicsLayoutManager in the interface
        public double HeightScale { get; set; }

        public int DefaultHeight { get; set; }

        private bool wasVisibleOnLastRepaint = true;

        private FrameRenderer()
        {

        }

        public FrameRenderer(IMonitoredSignal owner, Rendering.RenderingFactory sceneFactory, IStateMonitor sm, GraphicsLayoutManager layoutManager)
        {
            mOwner = owner;
            mStateMonitor = sm;
            mLayoutManager = layoutManager;

            // This subscription and the two layout subscriptions below are removed in
            // Dispose(bool).
            mOwner.ConfigurationModified += mOwner_ConfigurationModified;

            // mShowBursts stays false until OnMeasurementStart or a configuration change reads it
            // from the owner.
            mBurstColor = mOwner.ColorSettings.BurstColor;

            YTranslationOffset = 0;
            DefaultHeight = 24;
            HeightScale = 1;

            // The scene gets its own deep copy of the world section, so per-frame offsets never
            // change the shared layout manager section.
            mScene = sceneFactory.CreateScene(mLayoutManager.WorldSection.DeepCopy(), ColorNumbering.Frame);
            OnWorldSectionChanged(this, null);

            mScene.Background.DefaultBorderColor = GraphicsLayoutManager.Colors.StateBorderColor;
            mScene.Background.DefaultPointColor = GraphicsLayoutManager.Colors.StateBorderColor;
            mScene.Background.DefaultLineColor = GraphicsLayoutManager.Colors.StateBorderColor;

            // Each sorted list is created with a fixed size argument: 10000 history items, 30000
            // sample points and 2000 overlapped blocks.
            mHistoryItems = new SortedCircularList<IHistoryItem>(10000);
            mSampleList = new SortedCircularList<ViewSamplePoint>(30000);
            mOverlappedStates = new SortedCircularList<IStateTiming>(2000);

            mLayoutManager.WorldSection.WorldRectChanged += new EventHandler(OnWorldSectionChanged);
            mLayoutManager.WorldSection.ScreenRectChanged += new EventHandler(OnWorldSectionChanged);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mOwner.ConfigurationModified -= mOwner_ConfigurationModified;
                mLayoutManager.WorldSection.ScreenRectChanged -= OnWorldSectionChanged;
                mLayoutManager.WorldSection.WorldRectChanged -= OnWorldSectionChanged;
                if (mScene != null) { mScene.Dispose(); mScene = null; }
            }
        }
        #endregion


        private void AddViewSamplePoint(long sampletimeNs)
        {
            mSampleList.Add(new ViewSamplePoint(sampletimeNs));
        }

        private void AddToPixelValues(SamplingValue sample)
        {
            AddViewSamplePoint(sample.Time);

            if (mPixelValues.Count > 0)
            {
                mNumStateTransitionWithinThePixel++;
            }
            mPixelValues.Add(sample);
        }
        /// <summary>
        /// We will display all the transitions
        /// </summary>
        /// <param name="sample"></param>
        protected void AddRealStates(SamplingValue sample)
        {
            // Only while an overlapped block is the newest item. In that case the block may need
            // closing, or the sample before this one must be shown so the gap does not blur into
            // the block.
            if (mLastDisplayedState == null)
            {
                // Now we need to set endtime on the last overlapped state
                if (mPixelValues.Count > 0) // If in the last pixel here is one sample
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = sample.Time + sample.RawValue;
                }

                // And we will show the last transition in the last pixel if the distance to current is more than pixel width
                if (mOverlappedStates.Count > 0 && sample.Time - mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs > 0)
                {
                    UpdateRealState(mLastReceivedSample);
                }
            }

            // Add the sample anyway
            UpdateRealState(sample);
        }

        /// <summary>
        /// We will display the real states. All states overlapped in one pixel will be displayed as 
        /// overlapped ones.
        /// </summary>
        /// <param name="s"></param>
        protected void AddOverlappedState(SamplingValue s)
        {
            // More than one transition means at least three buffered samples. These are drawn as
            // one block from the first sample's start to the last sample's end.
            if (mNumStateTransitionWithinThePixel > 1)
            {
                // The newest item is already a block, so it is stretched instead of starting
                // another one.
                if (mLastDisplayedState == null && mOverlappedStates.Count > 0)
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = mPixelValues[mPixelValues.Count - 1].Time + mPixelValues[mPixelValues.Count - 1].RawValue;
                    mScene.SetDirty();
                }
                else
                {
                    // A real state was shown last, so the window's first sample is drawn as a real
                    // state before the block starts covering it.
                    if (mLastDisplayedState != null)
                    {
                        AddViewSamplePoint(mPixelValues[0].Time);

                        AddHistoryItem(mPixelValues[0]);
                        mLastDisplayedState = null;
                    }

                    JaldaNex.StateMonitor.Graphics.StateTiming overlapped = new StateTiming(mStateMonitor, this.mPixelValues[0].Time,
                        this.mPixelValues[this.mPixelValues.Count - 1].Time + this.mPixelValues[this.mPixelValues.Count - 1].RawValue, mOwner.DrawMissingData);

                    mOverlappedStates.Add(overlapped);
                    mScene.AddItem(overlapped);
                }

                mSampleList.Add(new ViewSamplePoint(mPixelValues[0].Time));
                mSampleList.Add(new ViewSamplePoint(mPixelValues[mPixelValues.Count - 1].Time));

                // If the last buffered sample and s together span more than one pixel, both can be
                // told apart and are drawn as real states. Otherwise the block grows to the end of
                // s and stays the newest item.
                if ((s.Time + s.RawValue) - mPixelValues[mPixelValues.Count - 1].Time > mLayoutManager.MinRequiredPixelDurationForState)
                {
                    UpdateRealState(mPixelValues[mPixelValues.Count - 1]);
                    UpdateRealState(s);
                }
                else
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = s.Time + s.RawValue;
                    mLastDisplayedState = null;
                }
            }
            else
            {
                // With one or two buffered samples no block is needed. An open block is closed at
                // the last buffered sample's end, and the samples follow as real states.
                if (mLastDisplayedState == null && mOverlappedStates.Count > 0)
                {
                    mOverlappedStates[mOverlappedStates.Count - 1].EndTimeNs = mPixelValues[mPixelValues.Count - 1].Time + mPixelValues[mPixelValues.Count - 1].RawValue;
                    UpdateRealState(mPixelValues[mPixelValues.Count - 1]);
                    UpdateRealState(s);
                }
                else
                {
                    // With a single buffered sample, the first and last entries are the same
                    // sample. The duplicate check in AddHistoryItem then drops the second history
                    // item.
                    UpdateRealState(mPixelValues[0]);
                    UpdateRealState(mPixelValues[mPixelValues.Count - 1]);
                    UpdateRealState(s);
                }
            }
        }

        /// <summary>
        /// Drawing a sample as a real state sets mLastDisplayedState, which ends the "block is
        /// newest" mode used by the branching above.
        /// </summary>
        private void UpdateRealState(SamplingValue sample)
        {
            AddHistoryItem(sample);

            AddViewSamplePoint(sample.Time);
            mLastDisplayedState = sample;
        }

        private void AddHistoryItem(SamplingValue sample)
        {
            Value v = new Value(sample);

            // Skips a history item with the same value and start time as the newest one. This
            // occurs when one sample reaches this method twice.
            if (mHistoryItems.Empty == false && mHistoryItems[mHistoryItems.Count - 1].StateValue == v && mHistoryItems[mHistoryItems.Count - 1].StartTimeNs == sample.Time)
            {
                return;
            }

            // Burst colouring applies only if bursts are enabled and the sample carries the burst
            // flag. Otherwise the colour comes from the physical value.
            bool IsBurst = mShowBursts && sample.Options.HasFlag(SamplingValue.ValueOptions.FlagValueIsBurst);

            HistoryItem hi = new HistoryItem(sample.Time, v, IsBurst ? mBurstColor : mOwner.ColorSettings.GetColor4Value(sample.PhysValue), mStateMonitor, mOwner.ValueDescription, mOwner.DrawMissingData);
            // The item ends at the sample time plus RawValue, the same end time ReceiveSample uses
            // for windowing.
            hi.EndTimeNs = sample.Time + sample.RawValue;
            hi.IsCANBurst = IsBurst;
            hi.IsNewestItem = false;
            hi.EOFTimeNs = sample.EOFTime;
            this.mHistoryItems.Add(hi);

            mScene.AddItem(hi);
        }

        private void OnWorldSectionChanged(object sender, EventArgs e)
        {
            IWorldSection ws = mLayoutManager.WorldSection.DeepCopy();


            // Keeps the layout's horizontal screen offset but replaces the vertical one with this
            // frame's row offset.
            ws.ScreenOffset = new Point<int>(ws.ScreenOffset.x, yTranslationOffset);
            ws.WorldOffset = new Point<long>(ws.WorldOffset.x, -15); // We don't want to see the  states drawn with the lower border line of them on the view edge.. so move them up a bit

            mScene.UpdateWorldSection(ws);


        }

        private void mOwner_ConfigurationModified(object sender, EventArgs e)
        {
            // The owner is expected to be a CanFrameBase. Otherwise the as-cast yields null and
            // reading ShowBursts throws a NullReferenceException.
            mShowBursts = (mOwner as CanFrameBase).ShowBursts;
            mBurstColor = mOwner.ColorSettings.BurstColor;
            mScene.SetDirty();
        }

        public void ApplyConfiguration()
        {
            Value v;
            // Recolours every stored history item. Burst items get the burst colour, non-burst
            // items with a value get their value colour, and non-burst items with a null value
            // keep their colour.
            foreach (var hi in this.mHistoryItems)
            {
                v = hi.StateValue;
                if (v != (Value)null && !hi.IsCANBurst)
                {
                    
                    hi.Color = mOwner.ColorSettings.GetColor4Value(v.Phys);
                }
                else if (hi.IsCANBurst)
                {
                    hi.Color = this.mBurstColor;
                }
                hi.Refresh();
            }

            mScene.SetDirty();
        }
        
        public void Repaint(Drawing.Rectangle clientRectangle)
        {
            bool isVisible = IsVisible(clientRectangle);

            // A hidden frame is still painted once on the first repaint after it leaves view.
            // Repainting stops only when it was also hidden on the previous call.
            if (!isVisible && !wasVisibleOnLastRepaint)
            {
                wasVisibleOnLastRepaint = false;
                return;
            }

            wasVisibleOnLastRepaint = isVisible;

            mScene.OnPaint();
        }

        private bool IsVisible(Drawing.Rectangle clientRectangle)
        {
            bool retVal = true;

            // Hidden when the row's bottom (offset plus 18) lies above the start of the state
            // area. For example, an area start of 40 and an offset of 20 give 38 < 40, so the row
            // is hidden. It is also hidden when the offset lies below the client height.
            if (YTranslationOffset + 18 < GraphicsLayoutManager.GetStateAreaYStart())
            {
                retVal = false;
            }
            if (YTranslationOffset > clientRectangle.Height)
            {
                retVal = false;
            }
            return retVal;
        }

        public long ObjectCount { get { return mScene.ItemCount; } }

        public long VisibleObjectCount { get { return mScene.VisibleItems; } }

        /// <summary>
        /// Resets the stored data and the scene. Because mLastReceivedSample becomes null, the next
        /// sample restarts the pixel windowing.
        /// </summary>
        public void ClearData()
        {
            mHistoryItems.Clear();
            mSampleList.Clear();
            mOverlappedStates.Clear();
            mPixelValues.Clear();
            mScene.Clear();
            mLastReceivedSample = null;
        }

        public void ReceiveSample(SamplingValue sample)
        {

            long pixelWidthNs = mLayoutManager.MinRequiredPixelDurationForState;
            long sampleEndTime = sample.Time + sample.RawValue;

            if (this.mLastReceivedSample == null)
            {
                // The first sample opens a window ending at its own end time and is always drawn
                // as a real state.
                mNextPixelPosition = sampleEndTime;
                mPixelValues.Clear();
                mLastDisplayedState = null;
                mNumStateTransitionWithinThePixel = 0;
                UpdateRealState(sample);
                mLastReceivedSample = sample;
                return;
            }
            else if (sample.Time < mNextPixelPosition)
            {
                AddToPixelValues(sample);
            }
            else
            {
                // When we have set "too far ahead", we could "catchup" at the current position... later
                if (sampleEndTime > mNextPixelPosition + pixelWidthNs)
                {
                    mNextPixelPosition = sampleEndTime;
                }
                else
                {
                    mNextPixelPosition += pixelWidthNs;
                }

                // New pixel there, overlapped states could be added
                if (mPixelValues.Count > 0)
                {
                    AddOverlappedState(sample);
                    mPixelValues.Clear();
                    mNumStateTransitionWithinThePixel = 0;
                }
                else
                {
                    // One sample in a new pixel
                    if (mLastDisplayedState == null && sampleEndTime - mLastReceivedSample.Time < pixelWidthNs)
                    {
                        // current pixel is already full, when one sample here is too narrow
                        AddToPixelValues(sample);
                    }
                    else
                    {
                        AddRealStates(sample);
                    }
                }
            }
            mLastReceivedSample = sample;
        }

        public void OnMeasurementStart()
        {
            mShowBursts = (mOwner as CanFrameBase).ShowBursts;
        }

        public void OnMeasurementStop()
        {
        }

        #region ISceneManager
        public List<IStateTiming> GetOverlappedStates()
        {
            return mOverlappedStates.Elements;
        }


        public IHistoryItem GetHistoryItemAt(long time)
        {
            // We need dummy because of having only time and comparing
            int retIndex = mHistoryItems.GetElementIndexAt(new HistoryItem(time, Drawing.Color.Gray, mStateMonitor, mOwner.ValueDescription, mOwner.DrawMissingData),
                new Utils.HistoryItemComparer());

            // We need the first item less or equal than startTimeNs
            if (retIndex == -1) { return null; }

            IHistoryItem nearestOne = mHistoryItems.Elements[retIndex];
            // The found index is used only if that item starts at or before the requested time.
            // Otherwise null is returned.
            if (nearestOne.StartTimeNs <= time)
            {
                return nearestOne;
            }

            return null;
        }

        public List<IHistoryItem> GetRange(long startTime, long endTime)
        {
            return this.mHistoryItems.GetRange(new HistoryItem(startTime, Drawing.Color.Gray, mStateMonitor, mOwner.ValueDescription, mOwner.DrawMissingData),
                new HistoryItem(endTime, Drawing.Color.Gray, mStateMonitor, mOwner.ValueDescription, mOwner.DrawMissingData),
                new Utils.HistoryItemComparer());
        }

        public Value GetStateValueAt(long time)
        {
            HistoryItem hi = new HistoryItem(time, System.Drawing.Color.Gray, mStateMonitor, mOwner.ValueDescription, mOwner.DrawMissingData);
            int retIndex = mHistoryItems.GetElementIndexAt(hi, new Utils.HistoryItemComparer());
            // Unlike GetHistoryItemAt, this returns a default Value when nothing is found and does
            // not check the item's start time.
            if (retIndex == -1) { return new Value(); }

            return this.mHistoryItems.Elements[retIndex].StateValue;
        }
        
        public List<ViewSamplePoint> GetSamplesRange(long startTime, long endTime)
        {
            // Placeholder sample points act as the start and end keys of the range search.
            return this.mSampleList.GetRange(new ViewSamplePoint(startTime), new ViewSamplePoint(endTime), new ViewSamplePoint.Comparer());
        }

        public List<ViewSamplePoint> GetAllSamples()
        {
            return this.mSampleList.Elements;
        }

        public ViewSamplePoint GetLatestSample()
        {
            if (mSampleList.Elements.Count > 0)
            {
                return this.mSampleList.Elements[this.mSampleList.Elements.Count - 1];
            }

            // An empty list returns ViewSamplePoint.Empty here, while GetFirstSample returns null
            // in the same case.
            return ViewSamplePoint.Empty;
        }

        public ViewSamplePoint GetFirstSample()
        {
            if (mSampleList.Elements.Count > 0)
            {
                return this.mSampleList.Elements[0];
            }

            return null;
        }
        #endregion
    }
}
