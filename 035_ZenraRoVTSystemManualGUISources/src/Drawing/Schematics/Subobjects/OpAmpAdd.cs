namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    using System.Drawing;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    /// <summary>
    /// Represents an op amp add component
    /// </summary>
    public class OpAmpAdd : SchematicComponent
    {
        /// <summary>
        /// Indicates if the symbol should be shown
        /// </summary>
        private readonly bool mShowSymbol;

        /// <summary>
        /// Initializes a new instance of the OpAmpAdd class
        /// </summary>
        ///	<param name="name">The name to display</param>
        ///	<param name="x">Offset in X direction</param>
        /// <param name="y">Offset in Y direction</param>
        /// <param name="width">The width (in px) within the schematic drawing</param>
        /// <param name="height">The height (in px) within the schematic drawing</param>
        /// <param name="showSymbol">Indicates if the symbol should be shown if set to true</param>
        public OpAmpAdd(string name, int x, int y, int width, int height, bool showSymbol = true) : base(name, x, y)
        {
            this.BaseDimensions.Width = width;
            this.BaseDimensions.Height = height;
            this.mShowSymbol = showSymbol;
        }

        /// <summary>
        /// Draws the current state inside the given graphics object
        /// </summary>
        /// <param name="g">The graphics object</param>
        public override void Draw(IGraphics g)
        {
            // The triangle has its flat side on the right and its tip at the left middle, so the
            // amplifier output faces left.
            var opamp = new[]
                       {
                           new Point(this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2),
                           new Point(this.BaseDimensions.Width / 2, this.BaseDimensions.Height / 2),
                           new Point(-this.BaseDimensions.Width / 2, 0)
                       };

            // Filled white before outlining so lines behind the symbol are hidden.
            g.FillPolygon(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, opamp);
            g.DrawPolygon(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, opamp);

            if (this.mShowSymbol)
            {
                // The plus sign sits an eighth of the width right of and an eighth of the height
                // above centre, inside the triangle.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "+", this.BaseDimensions.Width / 8, -this.BaseDimensions.Height / 8, true);
            }

            // Children are drawn after the triangle so they stay visible on top of its fill.
            this.DrawChildren(g);
        }
    }
}
