/*
 * Draws a schematic block split by a dashed line into two halves. The upper half carries the label
 * for arbitrary generation and a small wave curve; the lower half carries the label for constant
 * voltage. Every coordinate is derived from the box size given to the constructor and is centred
 * on the origin.
 */
using System.Drawing;
using Rectangle = System.Drawing.Rectangle;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Point = System.Drawing.Point;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Shown as a combination of an arbitrary generator and a constant voltage source
    /// </summary>
    public class VT2816FunctionGenerator : SchematicComponent
    {
        public VT2816FunctionGenerator(string name, int x, int y, int width, int height)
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
            // The dashed line spans the full width at y 0 and divides the two halves.
            g.DrawLine(                            
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen,
                -BaseDimensions.Width / 2,
                0,
                BaseDimensions.Width / 2,
                0);
            // The upper label sits at -Height/4 - Height/24 and the lower one at Height/8.
            // Example: Height 96 puts them at y -28 and 12.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(
                g,
                "arbitrary\r\ngeneration",
                0,
                -BaseDimensions.Height / 4 - BaseDimensions.Height / 24,
                true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(
                g,
                "constant\r\nvoltage",
                0,
                BaseDimensions.Height / 8,
                true);

            // Lifts the curve toward the top edge. Integer division comes first, so Height 96
            // gives 6*5 = 30.
            var curveHeight = BaseDimensions.Height / 16 * 5;

            // Five points run from left to right at 3/8 and 2/8 of the width on either side of
            // centre. Their y offsets are 2, 3, 2, 1 and 2 twenty-fourths of the height above
            // -curveHeight. Example: Width 64 and Height 96 give x -24, -16, 0, 16, 24 and y -38,
            // -42, -38, -34, -38. That is one swing, close to the top edge at -48.
            var points = new[]
                             {
                                 new Point(
                                     -BaseDimensions.Width / 8 * 3,
                                     -BaseDimensions.Height / 24 * 2 - curveHeight),
                                 new Point(
                                     -BaseDimensions.Width / 8 * 2,
                                     -BaseDimensions.Height / 24 * 3 - curveHeight),
                                 new Point(
                                     0,
                                     -BaseDimensions.Height / 24 * 2 - curveHeight),
                                 new Point(
                                     BaseDimensions.Width / 8 * 2,
                                     -BaseDimensions.Height / 24 - curveHeight),
                                 new Point(
                                     BaseDimensions.Width / 8 * 3,
                                     -BaseDimensions.Height / 24 * 2 - curveHeight)
                             };
            // The curve passes through the points as an open line with no fill.
            g.DrawCurve(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                points);
        }
    }
}
