/*
 * Fills a black triangle centred on its position, with its base and tip placed by the flip flag.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// DrawArrowHead
    /// </summary>
    public class ArrowHead : SchematicComponent
    {
        readonly bool mFlip;
        public ArrowHead(string name, int x, int y, int width, int height, bool flip = false)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;

            mFlip = flip;
        }

        public override void Draw(IGraphics g)
        {
            // Unflipped puts the base at +Height/2 and the tip at -Height/2. Flipped reverses
            // this. With the 8 by 12 size used for channel drops, the flipped points are (-4,-6),
            // (4,-6) and (0,6).
            if (!mFlip)
            {
                Point[] points = new Point[3] {
                new Point(-BaseDimensions.Width / 2, +BaseDimensions.Height / 2),
                new Point(+BaseDimensions.Width / 2, +BaseDimensions.Height / 2),
                new Point(0, -BaseDimensions.Height / 2) };
                g.FillPolygon(SchematicDrawingToolbox.Instance.Brushes.BlackBGBrush, points);
            }
            else
            {
                Point[] points = new Point[3] {
                new Point(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2),
                new Point(+BaseDimensions.Width / 2, -BaseDimensions.Height / 2),
                new Point(0, +BaseDimensions.Height / 2) };
                g.FillPolygon(SchematicDrawingToolbox.Instance.Brushes.BlackBGBrush, points);
            }
        }
    }
}
