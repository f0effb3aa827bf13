/*
 * Draws a fixed function generator symbol: a white box split by two dashed lines into three
 * captioned bands. The top band holds a single square pulse and the middle band holds a wavy
 * curve. The constructor stores width and height in BaseDimensions, and Draw computes every point
 * from them on each call, relative to the centre (0,0). Most steps are W/8 and H/24, using integer
 * division.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    using System.Drawing;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    /// <summary>
    /// Represents a function generator components
    /// </summary>
    public class FunctionGenerator : SchematicComponent
    {
        /// <summary>
        /// Initializes a new instance of the FunctionGenerator class
        /// </summary>
        ///	<param name="name">The name to display</param>
        ///	<param name="x">Offset in X direction</param>
        /// <param name="y">Offset in Y direction</param>
        /// <param name="width">The width (in px) within the schematic drawing</param>
        /// <param name="height">The height (in px) within the schematic drawing</param>
        public FunctionGenerator(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            // These two values are the only sizing input, and every offset in Draw scales with
            // them.
            this.BaseDimensions.Width = width;
            this.BaseDimensions.Height = height;
        }

        /// <summary>
        /// Draws the current state inside the given graphics object
        /// </summary>
        /// <param name="g">The graphics object</param>
        public override void Draw(IGraphics g)
        {
            g.FillRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width, this.BaseDimensions.Height));
            g.DrawRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width, this.BaseDimensions.Height));

            // Dashed lines at y=±H/6 cut the height into three equal bands. With H=240 the box
            // spans -120 to 120 and the bands split at -40 and 40.
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen, -this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 6, this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 6);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen, -this.BaseDimensions.Width / 2, this.BaseDimensions.Height / 6, this.BaseDimensions.Width / 2, this.BaseDimensions.Height / 6);

            // Each band gets one caption, centred at x=0 and placed at y = -3H/8, -H/24 and 2H/8.
            // For H=240 that is -90, -10 and 60.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "PWM\r\ngeneration", 0, -this.BaseDimensions.Height / 8 * 3, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "arbitrary\r\ngeneration", 0, -this.BaseDimensions.Height / 24, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "constant\r\nvoltage", 0, this.BaseDimensions.Height / 8 * 2, true);

            // These five lines form one pulse. Low segments at -10H/24 cover the W/4-wide outer
            // stretches, a high segment at -11H/24 covers the middle W/4, and verticals at ±W/8
            // join them. With W=160 and H=240 the low parts run from ±60 to ±20 at y=-100, and the
            // high part runs from -20 to 20 at y=-110.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 24 * 10, -this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 10);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 24 * 10, this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 10);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 11, this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 11);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 10, -this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 11);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 10, this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 24 * 11);
            // The five points rise and fall by one H/24 step around -2H/24, giving one period
            // across 3W/4. With W=160 and H=240 they are (-60,-20), (-40,-30), (0,-20), (40,-10)
            // and (60,-20).
            var points = new[]
            {
                new Point(-this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 24 * 2),
                new Point(-this.BaseDimensions.Width / 8 * 2, -this.BaseDimensions.Height / 24 * 3),
                new Point(0, -this.BaseDimensions.Height / 24 * 2),
                new Point(this.BaseDimensions.Width / 8 * 2, -this.BaseDimensions.Height / 24),
                new Point(this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 24 * 2)
            };
            // The curve uses the solid line pen, while the band dividers use the dashed one.
            g.DrawCurve(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, points);
        }
    }
}
