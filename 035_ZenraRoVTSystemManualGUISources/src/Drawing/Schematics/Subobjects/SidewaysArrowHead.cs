namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    using System.Drawing;
    using System.Windows.Forms;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    /// <summary>
    /// Represents an arrow head component in sideways direction
    /// </summary>
    public class SidewaysArrowHead : SchematicComponent
    {
        /// <summary>
        /// Indicates if the arrow head should be flipped
        /// </summary>
        private readonly bool mFlip;

        /// <summary>
        /// Initializes a new instance of the SidewaysArrowHead class
        /// </summary>
        ///	<param name="name">The name to display</param>
        ///	<param name="x">Offset in X direction</param>
        /// <param name="y">Offset in Y direction</param>
        /// <param name="width">The width (in px) within the schematic drawing</param>
        /// <param name="height">The height (in px) within the schematic drawing</param>
        /// <param name="flip">Flips the arrow head if set to true</param>
        public SidewaysArrowHead(string name, int x, int y, int width, int height, bool flip = false) : base(name, x, y)
        {
            // Width and height must be set before Draw, which derives every corner from them.
            this.BaseDimensions.Width = width;
            this.BaseDimensions.Height = height;
            this.mFlip = flip;
        }

        /// <summary>
        /// Draws the current state inside the given graphics object
        /// </summary>
        /// <param name="g">The graphics object</param>
        public override void Draw(IGraphics g)
        {
            // Coordinates are relative to the component centre, so the triangle spans the box from
            // -Width/2 to Width/2; with Width 8 and Height 12 the corners are (-4,-6), (-4,6) and
            // (4,0).
            if (!this.mFlip)
            {
                // Unflipped, the flat side is on the left and the tip points right along the
                // horizontal centre line.
                var arrow = new[]
                                {
                                    new Point(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2),
                                    new Point(-this.BaseDimensions.Width / 2, this.BaseDimensions.Height / 2),
                                    new Point(this.BaseDimensions.Width / 2, 0)
                                };
                g.FillPolygon(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.BlackBGBrush, arrow);
            }
            else
            {
                // Flipped mirrors the same three points about the vertical axis, so the tip points
                // left; integer division keeps odd sizes symmetric but one pixel short.
                var arrow = new[]
                                {
                                    new Point(this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2),
                                    new Point(this.BaseDimensions.Width / 2, this.BaseDimensions.Height / 2),
                                    new Point(-this.BaseDimensions.Width / 2, 0)
                                };
                g.FillPolygon(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.BlackBGBrush, arrow);
            }
        }
    }
}
