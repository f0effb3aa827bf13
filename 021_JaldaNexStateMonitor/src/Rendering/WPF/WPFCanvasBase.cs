/*
 * Base for WPF canvases that draw items given in world coordinates. The public Draw methods turn
 * long world points and rectangles into int screen rectangles, using the subclass's TranslateX and
 * TranslateY for positions and the shared WorldSectionImpl zoom factors for sizes. They then pass
 * the result to abstract Internal methods that do the actual drawing. Rectangles already in int
 * screen coordinates go straight through. The constructor turns on pixel snapping,
 * nearest-neighbour bitmap scaling and aliased edges.
 */
namespace JaldaNex.StateMonitor.Rendering.WPF
{
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    internal abstract class WPFCanvasBase : Canvas, IDrawingCanvas
    {
        /// <summary>
        /// Held by reference, so zoom changes made on this WorldSectionImpl show up in the next
        /// translation without any setup here.
        /// </summary>
        protected WorldSectionImpl worldSection;

        protected WPFCanvasBase(WorldSectionImpl worldSection)
        {
            this.worldSection = worldSection;
            this.SnapsToDevicePixels = true;
            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.NearestNeighbor);
            RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);
        }

        protected Rectangle<int> TranslateRectangle(Rectangle<long> r)
        {
            // Sizes scale by the zoom factor alone, while positions go through
            // TranslateX/TranslateY; for example, width 50 at zoom 2 gives 100. A negative scaled
            // width is replaced by int.MaxValue and a negative x is clamped to 0, so the rectangle
            // runs from the left edge onward.
            int width = (int) (r.width * this.worldSection.zoomFactorX);
            int x = this.TranslateX(r.location.x);
            if (width < 0)
            {
                width = 0x7fffffff;
                if (x < 0)
                {
                    x = 0;
                }
            }
            return new Rectangle<int>(x, this.TranslateY(r.location.y), width, (int) (r.height * this.worldSection.zoomFactorY));
        }

        public void DrawPoint(IDrawableItem owner, Point<long> p)
        {
            // A point is drawn as a 3 by 3 pixel square whose corner sits 2 pixels left of and 1
            // pixel above the translated spot, so screen (10,10) gives a square at (8,9).
            Rectangle<int> r = new Rectangle<int>(this.TranslateX(p.x) - 2, this.TranslateY(p.y) - 1, 3, 3);
            this.DrawRectangleWithoutBorderInternal(owner, r, true);
        }

        public void DrawPoint(IDrawableItem owner, Point<long> p, System.Drawing.Color c)
        {
            Rectangle<int> r = new Rectangle<int>(this.TranslateX(p.x) - 2, this.TranslateY(p.y) - 1, 3, 3);
            this.DrawRectangleWithoutBorderInternal(owner, r, c);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<long> r, System.Drawing.Color lineColor, System.Drawing.Color fillColor)
        {
            // The Internal overloads take the fill colour before the line colour, so the two are
            // swapped here.
            this.DrawRectangleWithBorderInternal(owner, this.TranslateRectangle(r), fillColor, lineColor);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color lineColor, System.Drawing.Color fillColor)
        {
            this.DrawRectangleWithBorderInternal(owner, r, fillColor, lineColor);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<long> r, System.Drawing.Color fillColor)
        {
            // Without a line colour, the border colour is left to the subclass overload.
            this.DrawRectangleWithBorderInternal(owner, this.TranslateRectangle(r), fillColor);
        }

        public void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color fillColor)
        {
            this.DrawRectangleWithBorderInternal(owner, r, fillColor);
        }

        public void DrawRectangleWithoutBorder(IDrawableItem owner, Rectangle<long> r, System.Drawing.Color fillColor)
        {
            this.DrawRectangleWithoutBorderInternal(owner, this.TranslateRectangle(r), fillColor);
        }

        protected abstract void DrawRectangleWithBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor, System.Drawing.Color lineColor);
        protected abstract void DrawRectangleWithBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor);
        protected abstract void DrawRectangleWithoutBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor);
        protected abstract void DrawRectangleWithoutBorderInternal(IDrawableItem owner, Rectangle<int> r, bool isPoint);
        protected abstract bool IsDrawingAllowed();
        protected abstract int TranslateX(long coord);
        protected abstract int TranslateY(long coord);

        public abstract System.Drawing.Color DefaultBorderColor { set; }

        public abstract System.Drawing.Color DefaultFillColor { set; }

        public abstract System.Drawing.Color DefaultLineColor { set; }

        public abstract System.Drawing.Color DefaultPointColor { set; }

        public IWorldSection WorldSection
        {
            get
            {
                return this.worldSection;
            }
        }
    }
}
