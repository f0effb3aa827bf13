/*
 * Holds the shared state and label drawing for timeline rectangle items. Subclasses fill in the
 * timestamps, the cached rectangle, the color and the value text, and implement Draw, IsVisible
 * and LazyLoadValueString. DrawValueString centers the text over the on-screen part of a rectangle
 * and falls back to dots when the text does not fit. It also records whether the full text was
 * shown.
 */
using System.Drawing;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Graphics
{
    abstract class RectangleItemBase : IDrawableItem
    {
        protected const string cDots = "...";
        protected const int cFontSize = 11;
        protected long mStartTimeNs;
        protected long mEndtimeNs;
        protected Rectangle<long> mRect = null;
        protected Color mRectColor = Color.Empty;

        protected string mValueStr = null;
        protected Color mLabelColor = Color.Empty;
        protected bool mShowLabel;
        protected bool mValueVisibleClosedRectangle;
        protected bool mValueVisibleOpenRectangle;

        /// <summary>
        /// Setting the color also recomputes the label color from it, so the text color always
        /// follows the fill.
        /// </summary>
        public Color Color { set { mRectColor = value; mLabelColor = Converter.GetLabelColor(mRectColor); } }
        public bool ShowLabel { set { mShowLabel = value; } }
        /// <summary>
        /// A cached closed rectangle means the item has an end time, so the closed-rectangle flag
        /// applies; otherwise the open rectangle's flag is reported.
        /// </summary>
        public bool ValueVisible { get { return mRect != null ? mValueVisibleClosedRectangle : mValueVisibleOpenRectangle; } }

        public abstract void Draw(JaldaNex.StateMonitor.Rendering.IBackgroundCanvas background, JaldaNex.StateMonitor.Rendering.IForegroundCanvas foreground);
        public abstract bool IsVisible(JaldaNex.StateMonitor.Rendering.IDrawingCanvas canvas);
        protected abstract bool LazyLoadValueString(); 

        public bool DrawOnTop { get { return false; } }
        public virtual bool UsePreCalculatedString { get { return true; } }
        public virtual object StringTag { get; set; }
        public bool Removable { get { return true; } }
        public bool HasMouseOver { get; set; }
        public virtual bool HasForegroundGeometry { get { return false; } }
        public virtual bool UseHitTest { get { return false; } }

        protected void DrawValueString(IForegroundCanvas foreground, Rectangle<long> rect, ref bool visibleFlag)
        {
            visibleFlag = false;
            if (!mShowLabel)
            {
                return;
            }

            IWorldSection section = foreground.WorldSection;
            double pw = section.PixelWidth;
            // The rectangle's width in pixels: for example, a width of 2000 world units at 100
            // units per pixel gives 20.
            int begX = (int)(rect.width / pw);

            // Rectangles between 1 and 13 pixels wide get no label. A zero width passes this
            // check.
            if (begX > 0 && begX < 14)
            {
                return;
            }

            if (LazyLoadValueString())
            {
                long screenBegin = section.WorldOffset.x;
                long x = System.Math.Max(rect.location.x, screenBegin);
                // The rectangle is clipped to the visible screen span so the label centers on what
                // can be seen; nc is the width of that span in pixels.
                long screenEndNc = System.Math.Min(rect.location.x + rect.width, screenBegin + section.WorldWidth);
                int nc = (int)((screenEndNc - x) / pw);
                if (nc < begX)
                {
                    /* When string len increased and no space to range this long string at the 
                       center of the rect, we have to calculate the string pixel stage. */
                    StringTag = null;
                }

                // Text is drawn only when more than 14 pixels are visible. The full value is drawn
                // when its pixel length fits, and the dots otherwise.
                if (nc > 14)
                {
                    float w = GraphicsLayoutManager.StringLenInPixel(mValueStr);
                    visibleFlag = (w < nc);
                    foreground.DrawText(this, x + ((screenEndNc - x) >> 1), rect.location.y + 2, visibleFlag ? mValueStr : cDots, mLabelColor, cFontSize, TextAlignment.Centered);
                }
            }
        }
    }
}
