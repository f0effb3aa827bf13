/*
 * Draws the selection of a drag zoom as a cursor subclass. A black line marks Time, a second line
 * marks EndTime, and a translucent black band spans the two. Setting EndTime fires TimeChanged
 * only on an actual change, like Time in the base class. Hit testing is switched off, so the item
 * is never located by hit test.
 */
using System.Drawing;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    class DragZoomArea : StateMonitorCursor, IDrawableItem
    {
        public long EndTime
        {
            get
            {
                return mEndTime;
            }
            set
            {
                if (value != mEndTime)
                {
                    mEndTime = value;
                    FireTimeChanged();
                }
            }
        }

        public DragZoomArea() : base(Color.Black, Color.Black, string.Empty)
        {
        }

        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            DrawCursorLine(foreground, mTime, Color.Black, 22);
            // Dragging left gives a negative span. Example: Time 300 and EndTime 100 give timeLen
            // -200, so the band starts at 100 and is 200 wide. Equal times draw just one line.
            long timeLen = mEndTime - mTime;
            if (timeLen != 0)
            {
                DrawCursorLine(foreground, mEndTime, Color.Black, 22);
                Rectangle<long> highlightArea;
                if (timeLen > 0)
                {
                    highlightArea = new Rectangle<long>(mTime, GraphicsLayoutManager.GetStateAreaYStart(), timeLen, 2000);
                }
                else
                {
                    highlightArea = new Rectangle<long>(mEndTime, GraphicsLayoutManager.GetStateAreaYStart(), -timeLen, 2000);
                }
                foreground.DrawRectangleWithoutBorder(this, highlightArea, Color.FromArgb(50, Color.Black));
            }
        }

        private long mEndTime;

        public override bool UseHitTest
        {
            get
            {
                return false;
            }
        }
    }
}
