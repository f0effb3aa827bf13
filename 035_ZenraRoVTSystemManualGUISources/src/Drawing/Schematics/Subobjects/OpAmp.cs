/*
 * Draws an operational amplifier as a white-filled triangle pointing right, with plus and minus
 * labels near its left edge, then draws its children.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class OpAmp : SchematicComponent
    {
        public OpAmp(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            // The vertices are the top-left and bottom-left corners and an apex at the middle of
            // the right edge.
            Point[] pathPoints =
            {
                new Point(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2),
                new Point(-BaseDimensions.Width / 2, BaseDimensions.Height / 2),
                new Point(BaseDimensions.Width / 2, 0)
            };

            g.FillPolygon(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, pathPoints);
            g.DrawPolygon(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, pathPoints);
            // The plus sign sits 3/8 of the height above the centre and the minus sign 1/8 below
            // it, both 3/8 of the width to the left; for 80 by 80 these are (-30,-30) and
            // (-30,10).
            SchematicDrawingToolbox.Instance.DrawText(g, "+", -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3, true);
            SchematicDrawingToolbox.Instance.DrawText(g, "-", -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8, true);
            DrawChildren(g);
        }
    }
}
