/*
 * Draws a schematic block for a digital output: a white box with a border, a centred two-line
 * label and a small square wave in the upper part. The size comes from the constructor, and all
 * shapes are placed relative to the origin.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class DigitalFunctionGeneratorWithoutPWM : SchematicComponent
    {
        public DigitalFunctionGeneratorWithoutPWM(string name, int x, int y, int width, int height)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            g.FillRectangle(
                SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush,
                new Rectangle(
                -BaseDimensions.Width / 2,
                -BaseDimensions.Height / 2,
                BaseDimensions.Width,
                BaseDimensions.Height));
            g.DrawRectangle(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                new Rectangle(
                -BaseDimensions.Width / 2,
                -BaseDimensions.Height / 2,
                BaseDimensions.Width,
                BaseDimensions.Height));
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(
                g,
                "digital\r\noutput",
                0,
                0,
                true);

            // draw the signalling ~ 4 pulses at the given timeslice
            var gap = BaseDimensions.Width / 16 * 3;
            // Integer division happens before multiplying. Example: with Width 64 and Height 64,
            // gap is 64/16*3 = 12 and each vertical edge is 64/8 = 8 tall.
            var height = BaseDimensions.Height / 8;
            var isUp = true;
            // The wave starts 3/8 of the width left of centre, at the top level. With the example
            // sizes that is (-24, -16), so the wave lies between y -16 and -8 and spans four gaps,
            // from x -24 to 24.
            var lastPoint = new Point(
                -BaseDimensions.Width / 8 * 3,
                -BaseDimensions.Height / 4);
            // The five passes draw five vertical edges but only four horizontal levels, because
            // the fifth edge closes the wave. isUp alternates, so the levels run top, bottom, top,
            // bottom.
            for (var i = 0; i < 5; i++)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(
                    g,
                    lastPoint.X,
                    lastPoint.Y,
                    lastPoint.X,
                    lastPoint.Y + height);
                if (i < 4)
                {
                    if (isUp)
                    {
                        SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(
                            g,
                            lastPoint.X,
                            lastPoint.Y,
                            lastPoint.X + gap,
                            lastPoint.Y);
                    }
                    else
                    {
                        SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(
                            g,
                            lastPoint.X,
                            lastPoint.Y + height,
                            lastPoint.X + gap,
                            lastPoint.Y + height);
                    }
                }
                isUp = !isUp;
                lastPoint.X += gap;
            }
        }
    }
}
