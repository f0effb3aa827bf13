using System.Drawing;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// A white triangle, symbolizing a snapping point.
    /// </summary>
    class SnapPoint : ForegroundItem
    {
        /// <summary>
        /// The outer square is 8 x 8 px, centered on the marker time.
        /// </summary>
        const int rectHalfSizePx = 4;

        public SnapPoint()
        {
        }

        public StateMonitorCursor TargetCursor
        {
            get;
            set;
        }

        public int ParentYOffset
        {
            get;
            set;
        }

        public string ParentDisplayName
        {
            get;
            set;
        }

        public string ValueString
        {
            get;
            set;
        }

        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            int xPos = foreground.WorldSection.XCoordToScreenPx(Time) + 2;  // the strange +2 is to fix issues with drawing the rectangle exactly
            // on pixel bounds; if we don't do that, the element's shif moves to the next pixel, which looks ugly...
            Rectangle<int> rect = new Rectangle<int>(xPos - rectHalfSizePx, ParentYOffset + 2, rectHalfSizePx * 2, rectHalfSizePx * 2);
            // The outer square has a black border and a transparent fill. A white square is drawn
            // inside it.
            foreground.DrawRectangleWithBorder(this, rect, Color.Black, Color.Transparent);

            // move it in by one
            rect.location.x++;
            rect.location.y++;
            // After a 1 px shift, shrinking by 2 leaves one pixel on each side. An 8 x 8 square at
            // (x, y) becomes 6 x 6 at (x + 1, y + 1).
            rect.width -= 2;
            rect.height -= 2;
            foreground.DrawRectangleWithBorder(this, rect, Color.Black, Color.White);
        }

        /// <summary>
        /// Snap points opt out of hit testing.
        /// </summary>
        public override bool UseHitTest
        {
            get
            {
                return false;
            }
        }
    }
}
