/*
 * Draws a fuse as an unfilled outlined rectangle centred on its origin, optionally using the
 * toolbox's inactive pens.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class Fuse : SchematicComponent
    {
        private readonly bool mDrawActive;

        public Fuse(string name, int x, int y, int width, int height, bool drawActive = true) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            mDrawActive = drawActive;
        }

        public override void Draw(IGraphics g)
        {
            // The pen switch changes state on the shared toolbox, so the matching SelectActivePens
            // after drawing is needed, or every component drawn later would also get the inactive
            // pens.
            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectInactivePens();
            }

            // Nothing is filled, so whatever lies underneath shows through the fuse body.
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));

            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectActivePens();
            }
        }
    }
}
