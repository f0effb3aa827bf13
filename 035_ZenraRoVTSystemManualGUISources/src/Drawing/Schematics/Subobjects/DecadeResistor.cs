/*
 * Draws a fixed decade resistor symbol: a white box with two terminals, a bus near the top and the
 * bottom, and four resistor branches between the buses, each left open near its lower end. The
 * constructor stores width and height in BaseDimensions, and Draw derives every coordinate from
 * them on each call, relative to the centre at (0,0). Integer division truncates before
 * multiplying, so with W=100 the W/8*3 offset is 36, not 37.5.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    using System.Drawing;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    /// <summary>
    /// Represents a decade resistor component
    /// </summary>
    public class DecadeResistor : SchematicComponent
    {
        /// <summary>
        /// Initializes a new instance of the DecadeResistor class
        /// </summary>
        ///	<param name="name">The name to display</param>
        ///	<param name="x">Offset in X direction</param>
        /// <param name="y">Offset in Y direction</param>
        /// <param name="width">The width (in px) within the schematic drawing</param>
        /// <param name="height">The height (in px) within the schematic drawing</param>
        public DecadeResistor(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            // Draw divides these values by 2, 4 and 8, so a width below 8 puts all four branches
            // at x=0.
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

            // Resistor centres are spaced W/4 apart at y=-H/8. With W=H=160 they are at x = -60,
            // -20, 20 and 60, all at y=-20.
            var points = new[]
            {
                new Point(-this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8),
                new Point(-this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 8),
                new Point(this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 8),
                new Point(this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8)
            };

            // Each box is 6 px narrower than the W/4 spacing, which leaves a 6 px gap between
            // neighbours. With W=H=160 a box is 34 by 36.
            var resWidth = this.BaseDimensions.Width / 4 - 6;
            var resHeight = this.BaseDimensions.Height / 4 - 4;

            // Terminal stubs run from the box edges at ±H/2 to the buses at ±3H/8.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, -this.BaseDimensions.Height / 8 * 3, 0, -this.BaseDimensions.Height / 2);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, this.BaseDimensions.Height / 8 * 3, 0, this.BaseDimensions.Height / 2);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, points[0].X, -this.BaseDimensions.Height / 8 * 3, points[3].X, -this.BaseDimensions.Height / 8 * 3);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, points[0].X, this.BaseDimensions.Height / 8 * 3, points[3].X, this.BaseDimensions.Height / 8 * 3);

            for (var i = 0; i < 4; i++)
            {
                // Each branch is drawn straight through its box centre down to H/8 and up from the
                // bottom bus to 2H/8, so the stretch between them is left open.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, points[i].X, -this.BaseDimensions.Height / 8 * 3, points[i].X, this.BaseDimensions.Height / 8);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, points[i].X, this.BaseDimensions.Height / 8 * 3, points[i].X, this.BaseDimensions.Height / 8 * 2);
            }

            for (var i = 0; i < 4; i++)
            {
                // The slanted stroke runs from (x, 2H/8) to (x-8, H/8) and ends 8 px left of the
                // branch, so the branch stays visibly open. With H=160 it runs from y=40 to y=20.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, points[i].X, this.BaseDimensions.Height / 8 * 2, points[i].X - 8, this.BaseDimensions.Height / 8);
            }

            for (var i = 0; i < 4; i++)
            {
                // Boxes come after the branch lines so that their white fill covers the wire
                // through each centre. Drawing them first would show that wire across every
                // resistor.
                g.FillRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(points[i].X - resWidth / 2, points[i].Y - resHeight / 2, resWidth, resHeight));
                g.DrawRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(points[i].X - resWidth / 2, points[i].Y - resHeight / 2, resWidth, resHeight));
            }

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "R\r\n1", points[0].X, points[0].Y - 24, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "R\r\n2", points[1].X, points[1].Y - 24, true);
            // The one-line "..." is raised 16 px, while the two-line labels are raised 24 px.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "...", points[2].X, points[2].Y - 16, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "R\r\nn", points[3].X, points[3].Y - 24, true);

            // Dots mark where the terminal stubs join the buses at (0, ±3H/8).
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, -this.BaseDimensions.Height / 8 * 3);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, this.BaseDimensions.Height / 8 * 3);
        }
    }
}
