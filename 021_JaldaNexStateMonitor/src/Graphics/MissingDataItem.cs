/*
 * Shades a time range that has no data and, where there is room, writes a fixed label over it. The
 * label text and its approximate pixel width are computed once in the static constructor and
 * shared by all instances, as is StringTag, so setting it on one item changes it for every item.
 * Draw caches the rectangle built from the time range until SetRange clears it and fills it when
 * the end time is positive. It then writes the label only if showLabel was set and the on-screen
 * part of the rectangle is wide enough.
 */
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Graphics
{
    using System;

    using JaldaNex.StateMonitor.Signals;
    using JaldaNex.StateMonitor.Rendering;

    internal class MissingDataItem : RectangleItemBase
    {
        private static readonly string cLabel;
        private static readonly float sApproxLabelWidth;
        private static object sStringTag;

        /// <summary>
        /// Sets no range and leaves mShowLabel at its default, for use by derived classes.
        /// </summary>
        protected MissingDataItem() 
        {

        }

        public MissingDataItem(long startTime, long endTime, bool showLabel)
        {
            mShowLabel = showLabel;

            SetRange(startTime, endTime);
        }

        static MissingDataItem()
        {
            cLabel = Strings.STR_MISSING_DATA;
            sApproxLabelWidth = GraphicsLayoutManager.StringLenInPixel(cLabel);
        }

        public void SetRange(long start, long end)
        {
            mStartTimeNs = start;
            mEndtimeNs = end;
            mRect = null;
        }

        /// <summary>
        /// Draw implementation
        /// </summary>
        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            Rectangle<long> r = mRect;
            if (r == null)
            {
                r = Helpers.CreateRectangleFromTimestamps(background, mStartTimeNs, mEndtimeNs, 0);
                mRect = r;
                StringTag = null;
            }

            if (mEndtimeNs > 0)
                background.DrawRectangleWithoutBorder(this, r, GraphicsLayoutManager.Colors.MissingDataColor);

            if (!mShowLabel)
                return;

            IWorldSection section = background.WorldSection;
            double pixelWidth = section.PixelWidth;

            // Width in pixels of the whole rectangle, before it is clipped to the view.
            var rectWidthPx = (int) (r.width / pixelWidth);

            if (rectWidthPx < 14)
            {
                return;
            }

            long worldOffset = section.WorldOffset.x;

            // The label goes on the part of the rectangle inside the view: at 1000 ns per pixel, a
            // rectangle from 0 to 50000 and a view from 20000 to 120000 give a clipped part from
            // 20000 to 50000, 30 px, so a label 30 px or wider is skipped.
            long resultLeft = Math.Max(r.location.x, worldOffset);
            long resultRight = Math.Min((r.location.x + r.width), (worldOffset + section.WorldWidth));
            int drawnWidth = (int) ((resultRight - resultLeft)/pixelWidth);

            if (drawnWidth <= 14)
                return;

            if (sApproxLabelWidth >= drawnWidth)
                return;

            // The text starts 5 pixel widths inside the visible left edge, at font size 11.
            foreground.DrawText(this, (long)(resultLeft + 5 * pixelWidth), r.location.y + 2, 
                                cLabel, GraphicsLayoutManager.Colors.MissingDataLabelColor, 
                                11, TextAlignment.Left);
        }

        public override bool IsVisible(IDrawingCanvas canvas)
        {
            return true;
        }

        public override object StringTag { get { return sStringTag; } set { sStringTag = value; } }

        protected override bool LazyLoadValueString()
        {
            return true;
        }
    }
}
