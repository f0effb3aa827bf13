/*
 * Represents a span of time in which states overlap, drawn as a borderless rectangle in the
 * overlapped-state color. Draw or IsVisible builds the rectangle lazily from the start and end
 * timestamps and caches it until EndTimeNs changes. When the item is marked open-ended, Draw also
 * extends an open rectangle from the end time to the monitor's current simulation time. That
 * rectangle is dashed when missing data is to be shown, and solid in the missing-data color
 * otherwise.
 */
using System.Drawing;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// StateTimingとは <see cref="StateItem"/> または <see cref="AliasItem"/> が重複したとき、
    /// この重複した範囲を示す長方形のこと。
    /// </summary>
    class StateTiming : IStateTiming, IDrawableItem
    {
        public const int MaxDisplayedOverlappedStates = 2000;
        private long mStartTimeNs, mEndTimeNs;
        private Rectangle<long> mRect = null;
        private readonly IStateMonitor mStateMonitor;

        private bool mIsOpenEnded = false;
        protected bool mDrawMissingData = false;

        private StateTiming() { }

        public StateTiming(IStateMonitor sm, long startNs, long endNs, bool drawMissingData)
        {
            mStartTimeNs = startNs;
            mEndTimeNs = endNs;
            mStateMonitor = sm;
            mDrawMissingData = drawMissingData;
        }

        public long StartTimeNs { get { return mStartTimeNs; } }
        public long EndTimeNs
        {
            get { return mEndTimeNs; }
            // Resetting the cached rectangle makes the next Draw or IsVisible call rebuild it with
            // the new end time.
            set { mEndTimeNs = value; mRect = null; }
        }

        public bool OpenEnded
        {
            get { return mIsOpenEnded; }
            set { mIsOpenEnded = value; }
        }

        public bool DrawMissingData
        {
            set { mDrawMissingData = value; }
        }

        #region IDrawable メンバ
        public void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            if (mRect == null)
            {
                mRect = Helpers.CreateRectangleFromTimestamps(background, mStartTimeNs, mEndTimeNs, 0);
            }

            background.DrawRectangleWithoutBorder(this, mRect, GraphicsLayoutManager.Colors.OverlappedStateColor);

            if (mIsOpenEnded)
            {
                Rectangle<long> rect = Helpers.CreateOpenRectangleFromTimestamp(background, mEndTimeNs, mStateMonitor.CurrentSimulationTime());
                // Nothing extra is drawn when the helper yields no rectangle.
                if (rect != null)
                {
                    if (mDrawMissingData)
                    {
                        background.DrawOpenRectDashed(this, rect);
                    }
                    else
                    {
                        background.DrawOpenRectSolid(this, rect, GraphicsLayoutManager.Colors.MissingDataColor);
                    }
                }
            }
        }

        public bool IsVisible(IDrawingCanvas canvas)
        {
            if (mRect == null)
            {
                mRect = Helpers.CreateRectangleFromTimestamps(canvas, mStartTimeNs, mEndTimeNs, 0);
            }

            // A zero-width rectangle counts as invisible without any overlap test. Otherwise only
            // horizontal overlap with the visible world rectangle matters, so vertical position
            // never hides the item.
            if (mRect.width == 0)
            {
                return false;
            }
            else
            {
                return Helpers.CheckOverlapXOnly(mRect, canvas.WorldSection.GetWorldRectangle());
            }
        }

        public bool DrawOnTop { get { return false; } }
        /// <summary>
        /// This item draws no text and never asks for a precalculated string.
        /// </summary>
        public bool UsePreCalculatedString { get { return false; } }
        public object StringTag { get; set; }
        public bool Removable { get { return true; } }
        public bool HasMouseOver { get; set; }
        public virtual bool HasForegroundGeometry { get { return false; } }
        public virtual bool UseHitTest { get { return false; } }
        #endregion
    }
}
