/*
 * Draws a fixed function-generator box: a white-filled, outlined rectangle centred on the origin
 * with a two-line "constant voltage" caption. It has no state and no interaction, and only the
 * width and height passed to the constructor shape it.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class VT2816FunctionGeneratorWithoutWF : SchematicComponent
    {
        //
        //      METHODS
        //


        public VT2816FunctionGeneratorWithoutWF(string name, int x, int y, int width, int height)
            : base (name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        /// <summary>
        /// Overrides Draw itself rather than DrawInterior, so the whole look is defined here.
        /// </summary>
        public override void Draw(IGraphics g)
        {
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, new System.Drawing.Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new System.Drawing.Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));

            int textXOffset = 0;
            // The caption is lifted a sixth of the height above centre; a height of 60 gives an
            // offset of -10.
            int textYOffset = -(BaseDimensions.Height / 6);

            SchematicDrawingToolbox.Instance.DrawText(g, "constant\r\nvoltage", textXOffset, textYOffset, true);

         }
    }
}
