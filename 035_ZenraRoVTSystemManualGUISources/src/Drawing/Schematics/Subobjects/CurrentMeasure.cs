/*
 * Draws a circular measuring symbol centred on the component origin: a white-filled, outlined
 * ellipse, a diagonal stroke through it that ends in a filled arrowhead at the upper right, and
 * the name as text above. When built with drawActive false, the shared toolbox is switched to
 * inactive pens for the whole drawing and switched back afterwards.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class CurrentMeasure : SchematicComponent
    {
        /// <summary>
        /// Width and height set the ellipse size; drawActive defaults to true, which leaves the
        /// toolbox pens untouched while drawing.
        /// </summary>
        public CurrentMeasure(string name, int x, int y, int width, int height, bool drawActive = true)
            : base(name, x, y)
        {
            this.mDrawActive = drawActive;
            this.BaseDimensions.Width = width;
            this.BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            // The toolbox is a shared singleton, so this pen switch must be undone at the end of
            // Draw, or every later component would also be drawn inactive.
            if (!this.mDrawActive)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width, this.BaseDimensions.Height));
            g.DrawEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width, this.BaseDimensions.Height));
            // Integer division happens before the multiply: a height of 20 gives 20/5*3 = 12, so
            // the stroke runs from (-W/2, 12) to (W/2, -12) and reaches past the ellipse's
            // vertical radius of 10.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -this.BaseDimensions.Width / 2, this.BaseDimensions.Height / 5 * 3, this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 5 * 3);
            // The arrowhead tip sits 5 to the right of and 4 above the stroke's end; with width
            // and height 20 the triangle is (15,-16), (5,-11), (10,-6).
            Point point = new Point(this.BaseDimensions.Width / 2 + 5, -this.BaseDimensions.Height / 5 * 3 - 4);
            Point[] points = new Point[]
            {
                new Point(point.X, point.Y),
                new Point(point.X - 10, point.Y + 5),
                new Point(point.X - 5, point.Y + 10)
            };
            g.FillPolygon(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.FontBrush, points);
            // The label starts at the left edge, a full height above the origin.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, this.Name, -this.BaseDimensions.Width / 2, -this.BaseDimensions.Height, true);
            if (!this.mDrawActive)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
        }

        private readonly bool mDrawActive;
    }
}
