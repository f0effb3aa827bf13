using System;
using System.Drawing;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// Different colored rectangles, each represent a state (HistoryTab)
    /// and should have a history label centering the rectangle.
    /// this item is to present a state in history view, including a colored rectangle
    /// and a centered textual state name.
    /// </summary>
    class HistoryItem : HistoryItemBase, IHistoryItem, IStateTiming
    {
        public const int MaxHistoryItems = 10000;

        private long mEOFTime = 0;
        private bool mIsNewestItem = true;
        protected bool mDrawMissingData = false;
        private readonly IStateMonitor mStateMonitor;

        public bool DrawMissingData { set { mDrawMissingData = value; } }
        public bool IsNewestItem { set { mIsNewestItem = value; } }

        private HistoryItem() : base(null, false) { }
        /// <summary>
        /// Constructor for HistoryItem.
        /// </summary>
        /// <param name="time">Timestamp of the state (in nanosecond)</param>
        /// <param name="c">Color of history item</param>
        /// <param name="sm">The IStateMonitor interface.</param>
        /// <param name="desc">The IValueDescription interface.</param>
        /// <param name="drawMissingData">Indicates that draw missing history data or not.</param>
        public HistoryItem(long time, Color c, IStateMonitor sm, IValueDescription desc, bool drawMissingData)
            : base(desc, sm.Configuration.ShowStateLabels)
        {
            mStartTimeNs = time;
            // An end time of 0 marks the state as still open: Draw uses an open bar up to the
            // simulation time, and IsVisible always returns true.
            mEndtimeNs = 0;
            mStateValue = new Value();
            mRectColor = c;
            mStateMonitor = sm;
            mDrawMissingData = drawMissingData;
        }

        public HistoryItem(long time, Value stateValue, Color c, IStateMonitor sm, IValueDescription desc, bool drawMissingData)
            : this(time, c, sm, desc, drawMissingData)
        {
            mStateValue = stateValue;
        }

        public bool IsCANBurst { get; set; }
        public long StartTimeNs { get { return mStartTimeNs; } }

        public long EndTimeNs
        {
            get { return mEndtimeNs; }
            set { mEndtimeNs = value; mRect = null; }
        }

        public long EOFTimeNs { get { return mEOFTime; } set { mEOFTime = value; } }

        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            Rectangle<long> rect = mRect;
            Rectangle<long> openRect = null;

            if (rect == null && mEndtimeNs > 0)
            {
                /* Due to double rounding errors, in some rare case, two bars are connected
                   togather (with tiny size gap) when zooming in timeline. But using integer
                   as rectangle size calculation, situation is much better. */
                long pixelSize = (long)background.WorldSection.PixelWidth;
                rect = Helpers.CreateRectangleFromTimestamps(background, mStartTimeNs, mEndtimeNs, pixelSize);
                mRect = rect;
                // A new rectangle may change where the label sits, so the cached string tag is
                // cleared.
                StringTag = null;
            }
            else if (mEndtimeNs == 0)
            {
                openRect = Helpers.CreateOpenRectangleFromTimestamp(background, mStartTimeNs, mStateMonitor.CurrentSimulationTime());
            }

            /* Because that we sample the signal and might miss some states between current 
               endtime and the last sampling time. The if statement checks, when current state
               has no fall edge and not be the last state item, this state will be closed at the
               position of implicit fall edge. */
            if (mIsNewestItem && rect != null)
            {
                openRect = Helpers.CreateOpenRectangleFromTimestamp(background, mEndtimeNs, mStateMonitor.CurrentSimulationTime());
            }

            if (rect != null)
            {
                /* black border for different color string items. */
                background.DrawRectangleWithBorder(this, rect, mRectColor);
            }

            if (openRect != null)
            {
                if (mDrawMissingData)
                {
                    background.DrawOpenRectDashed(this, openRect);
                }
                else
                {
                    background.DrawOpenRectSolid(this, openRect, mRectColor);
                }
                // The open rectangle grows with simulation time, so a cached string could be
                // stale.
                StringTag = null;
            }

            if (rect != null)
            {
                // Closed and open rectangles keep separate label-visibility flags, which
                // ValueVisible chooses between.
                DrawValueString(foreground, rect, ref mValueVisibleClosedRectangle);
            }

            if (openRect != null)
            {
                DrawValueString(foreground, openRect, ref mValueVisibleOpenRectangle);
            }
        }

        /* There are three cases that the item is visible:
         *   + xEnd == 0, not visible but still record the
         *   + xBeg < worldOffset.x, rectangle covers the left edge.
         *   + worldOffset.x < xBeg abnd xBeg < worldOffset.x + worldSize.x */
        public override bool IsVisible(IDrawingCanvas canvas)
        {
            if (mEndtimeNs == 0)
            {
                // Open items are always treated as visible, because their extent depends on the
                // current simulation time.
                return true;
            }

            if (mRect == null)
            {
                // IsVisible passes 0 instead of the pixel size used in Draw, so the cached
                // rectangle depends on which method builds it first.
                mRect = Helpers.CreateRectangleFromTimestamps(canvas, mStartTimeNs, mEndtimeNs, 0);
            }

            if (mRect.width == 0)
            {
                return false;
            }
            else
            {
                return Helpers.CheckOverlapXOnly(mRect, canvas.WorldSection.GetWorldRectangle());
            }
        }

        /// <summary>
        /// The newest item's label can change while its bar grows, so it is not precalculated.
        /// </summary>
        public override bool UsePreCalculatedString { get { return !mIsNewestItem; } }

        protected override bool LazyLoadValueString()
        {
            // The label is loaded once; it reloads only after something else sets the cached
            // string back to null.
            if (mValueStr == null && mStateValue != null)
            {
                mValueStr = mDesc.GetTextValueForMainView(mStateValue);
                mLabelColor = Converter.GetLabelColor(mRectColor);
            }
            // False for a null or empty label, so DrawValueString draws no text.
            return !string.IsNullOrEmpty(mValueStr);
        }
    }
}
