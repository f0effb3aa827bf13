namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    using System.Drawing;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    /// <summary>
    /// Represents a RLC piggy component
    /// </summary>
    public class RLCPiggy : SchematicComponent
    {
        /// <summary>
        /// Initializes a new instance of the RLCPiggy class
        /// </summary>
        ///	<param name="name">The name to display</param>
        ///	<param name="x">Offset in X direction</param>
        /// <param name="y">Offset in Y direction</param>
        /// <param name="width">The width (in px) within the schematic drawing</param>
        /// <param name="height">The height (in px) within the schematic drawing</param>
        public RLCPiggy(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            this.BaseDimensions.Width = width;
            this.BaseDimensions.Height = height;

            // Arrow heads sit at three eighths of the width either side of centre and a quarter of
            // the height above and below it; with Width 160 and Height 80 the top pair lands at x
            // -60 and 60, y -20.
            this.AddChild(new ArrowHead("A1A", -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4, 8, 12, true));
            this.AddChild(new ArrowHead("A1B", this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4, 8, 12, true));
            // The lower pair passes false as the last argument while the upper pair passes true,
            // so the two rows differ in orientation.
            this.AddChild(new ArrowHead("A2A", -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 4, 8, 12, false));
            this.AddChild(new ArrowHead("A2B", this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 4, 8, 12, false));
        }

        /// <summary>
        /// Draws the current state inside the given graphics object
        /// </summary>
        /// <param name="g">The graphics object</param>
        public override void Draw(IGraphics g)
        {
            // The box is filled white before outlining so lines behind the component are hidden;
            // the frame is centred on the origin.
            g.FillRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width, this.BaseDimensions.Height));
            g.DrawRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width, this.BaseDimensions.Height));

            // Text is centred horizontally and placed three sixteenths of the height above centre,
            // clear of the lower connection lines.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "RLC piggy\r\n(optional)", 0, -this.BaseDimensions.Height / 16 * 3, true);

            // These leads run from the top edge down to the upper arrow heads and share their x
            // offsets, so changing one fraction means changing both.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 2, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 2, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 2, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 4);

            // Children are drawn last so the arrow heads appear on top of the frame and leads.
            this.DrawChildren(g);
        }
    }
}
