/*
 * Draws a capacitor symbol as two horizontal plates at the top and bottom edges of its box, then
 * draws its children.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Capacitor
    /// </summary>
    public class Capacitor : SchematicComponent
    {
        public Capacitor(string name, int x, int y, int width, int height)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            // The white fill covers anything previously drawn between the plates, so a wire
            // running through the symbol appears interrupted.
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height
                    )
            );

            // Both plates span the full width; the sides stay open.
            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 2, +BaseDimensions.Height / 2, BaseDimensions.Width / 2, BaseDimensions.Height / 2);

            DrawChildren(g);
        }
    }
}
