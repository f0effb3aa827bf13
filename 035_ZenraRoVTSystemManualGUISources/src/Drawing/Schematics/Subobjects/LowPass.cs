/*
 * Draws a low-pass filter symbol: a white box holding two parallel wavy curves, a short slanted
 * stroke between them and an optional text label below the centre. All coordinates are fractions
 * of the width and height measured from the component centre, computed with integer division, so
 * sizes that are not multiples of 16 are rounded toward zero.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class LowPass : SchematicComponent
    {
        public string Description { get; set; }

        public LowPass(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            // This label is drawn under the symbol by default; setting Description to null or
            // empty hides it.
            Description = "10 kHz";
        }

        public override void Draw(IGraphics g)
        {
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));

            // The x positions are -3/8, -2/8, 0, 2/8 and 3/8 of the width; for an 80 by 80 box the
            // points are (-30,-10), (-20,-20), (0,-10), (20,0) and (30,-10).
            Point[] pathPoints = new Point[]
            {
                new Point(-BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8),
                new Point(-BaseDimensions.Width / 8 * 2, -BaseDimensions.Height / 8 * 2),
                new Point(0, -BaseDimensions.Height / 8),
                new Point(BaseDimensions.Width / 8 * 2, 0),
                new Point(BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8)
            };
            g.DrawCurve(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, pathPoints);

            // Same x positions as the first curve with every y moved down by Height/4, so the two
            // curves stay parallel; for height 80 the y values are 10, 0, 10, 20, 10.
            Point[] pathPoints2 = new Point[]
            {
                new Point(-BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8),
                new Point(-BaseDimensions.Width / 8 * 2, 0),
                new Point(0, BaseDimensions.Height / 8),
                new Point(BaseDimensions.Width / 8 * 2, BaseDimensions.Height / 4),
                new Point(BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8)
            };
            g.DrawCurve(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, pathPoints2);

            // The stroke rises from left to right between the curves; for 80 by 80 it runs from
            // (-10,-5) to (10,-15).
            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 8, -BaseDimensions.Height / 16, BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 3);


            // The label is centred horizontally at y = Height/4 below the centre, which is 20 for
            // height 80.
            if (!string.IsNullOrEmpty(Description))
            {
                SchematicDrawingToolbox.Instance.DrawText(g, Description, 0, BaseDimensions.Height / 8 * 2, true);
            }
        }
    }
}
