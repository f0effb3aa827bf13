/*
 * Draws a fixed schematic block for a PWM-based digital output: a white outlined box split by a
 * dashed line, with labels in both halves, a single pulse in the top half and a square wave in the
 * bottom half. All coordinates are centred on the component's origin and scaled from
 * BaseDimensions using integer division, so small sizes round positions toward zero.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class DigitalFunctionGenerator : SchematicComponent
    {
        public DigitalFunctionGenerator(string name, int x, int y, int width, int height)
            : base(name, x, y)
        {
            BaseDimensions.Width = width; BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            g.FillRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));

            // The dashed line at y = 0 separates the two halves; each label sits about a quarter
            // height from it, e.g. with height 64 the upper label is at -16 - 2 = -18.
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen, -BaseDimensions.Width / 2, 0, BaseDimensions.Width / 2, 0);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "PWM\r\ngeneration", 0, -BaseDimensions.Height / 4 - BaseDimensions.Height / 24, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "digital\r\noutput", 0, BaseDimensions.Height / 4 - BaseDimensions.Height / 24, true);

            // first row
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 16 * 6, -BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 6);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 16 * 6, BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 6);
            // With width 80 and height 64 the first row is one pulse: low segments at y = -24 from
            // x = ±30 to ±10, a high segment at y = -28 between x = -10 and 10, and two edges at x
            // = ±10 joining them.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 7, BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 7);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 6, -BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 7);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 6, BaseDimensions.Width / 8, -BaseDimensions.Height / 16 * 7);

            //second row
            int xmove = BaseDimensions.Width / 16 * 3;
            int ymove = BaseDimensions.Height / 8;
            bool up = true;
            // With width 80 and height 64, xmove = 15, ymove = 8 and the trace starts at (-30, 4).
            // Each of the five passes draws a vertical edge ymove long at x = -30, -15, 0, 15, 30,
            // and the first four add a horizontal segment alternating between y = 4 and y = 12.
            Point lCurrent = new Point(-BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 16);

            for (int i = 0; i < 5; i++)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, lCurrent.X, lCurrent.Y, lCurrent.X, lCurrent.Y + ymove);

                // The fifth pass draws only the closing edge, so the wave ends at x = W/8*3
                // instead of running past it.
                if (i < 4)
                {
                    if (up)
                    {
                        SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, lCurrent.X, lCurrent.Y, lCurrent.X + xmove, lCurrent.Y);
                    }
                    else
                    {
                        SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, lCurrent.X, lCurrent.Y + ymove, lCurrent.X + xmove, lCurrent.Y + ymove);
                    }
                }

                up = !up;
                lCurrent.X += xmove;
            }
        }

    }
}
