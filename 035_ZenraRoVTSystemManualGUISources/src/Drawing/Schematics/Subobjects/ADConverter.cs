/*
 * Draws a box centred on the local origin, split by one diagonal, with an A and a D placed in
 * opposite halves. The flip flag mirrors the diagonal and swaps the corners where the letters go.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// AD or DA converter
    /// </summary>
    public class ADConverter : SchematicComponent
    {
        readonly bool mFlipped;

        public ADConverter(string name, int x, int y, int width, int height, bool flip = false)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            mFlipped = flip;
        }

        public override void Draw(IGraphics g)
        {
            // White fill first so that lines drawn earlier underneath do not show through the box.
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height
                    )
            );

            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height)
            );

            if (mFlipped)
            {
                // The flipped diagonal runs from bottom-right to top-left. D goes in the
                // upper-right triangle and A in the lower-left.
                g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen,
                    BaseDimensions.Width / 2,
                    BaseDimensions.Height / 2,
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2);

                // Integer division happens before the multiply. With height 30, Height / 8 * 3 is
                // 3 * 3 = 9 rather than 11, so the upper letter sits at y -9.
                SchematicDrawingToolbox.Instance.DrawText(g, "D", +BaseDimensions.Width / 4,
                                                          -BaseDimensions.Height / 8 * 3);
                SchematicDrawingToolbox.Instance.DrawText(g, "A", -BaseDimensions.Width / 4, BaseDimensions.Height / 8);
            }
            else
            {
                // The unflipped diagonal runs from bottom-left to top-right. A goes in the
                // upper-left triangle and D in the lower-right.
                g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen,
                    -BaseDimensions.Width / 2,
                    BaseDimensions.Height / 2,
                    BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2);

                SchematicDrawingToolbox.Instance.DrawText(g, "A", -BaseDimensions.Width / 4,
                    -BaseDimensions.Height / 8 * 3);
                SchematicDrawingToolbox.Instance.DrawText(g, "D", +BaseDimensions.Width / 4, BaseDimensions.Height / 8);
            }
        }
    }
}
