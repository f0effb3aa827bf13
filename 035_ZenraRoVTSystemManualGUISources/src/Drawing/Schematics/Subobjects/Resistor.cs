/*
 * Defines two schematic symbols. Resistor draws a white-filled, outlined rectangle centred on its
 * origin and can be drawn with the toolbox's inactive pens. SchmittTrigger draws a right-pointing
 * white triangle with a small four-line glyph left of its centre, then draws its children.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class Resistor : SchematicComponent
    {
        private readonly bool mDrawActive;

        public Resistor(string name, int x, int y, int width, int height, bool drawActive = true) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            mDrawActive = drawActive;
        }

        public override void Draw(IGraphics g)
        {
            // The inactive pens are selected on the shared toolbox, so they must be switched back
            // at the end of Draw, or every later component would use them.
            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectInactivePens();
            }

            // The fill comes before the outline so the border is not painted over.
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));

            // This restores the active pens chosen at the start of Draw.
            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectActivePens();
            }
        }
    }

    /// <summary>
    /// Draws a Schmitt trigger with the same triangle outline used for the operational amplifier,
    /// plus an inner glyph.
    /// </summary>
    public class SchmittTrigger : SchematicComponent
    {
        public SchmittTrigger(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            Point[] pathPoints =
            {
                new Point(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2),
                new Point(-BaseDimensions.Width / 2, BaseDimensions.Height / 2),
                new Point(BaseDimensions.Width / 2, 0)
            };

            g.FillPolygon(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, pathPoints);
            g.DrawPolygon(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, pathPoints);

            // An upper horizontal from -W/4 to 0 at y = -H/8 and a lower one from -3W/8 to -W/8 at
            // y = H/8 are joined by verticals at x = -W/4 and x = -W/8; for 80 by 80 the glyph
            // covers x -30 to 0 and y -10 to 10.
            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 4, -BaseDimensions.Height / 8, 0, -BaseDimensions.Height / 8);
            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8, -BaseDimensions.Width / 8, BaseDimensions.Height / 8);

            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 4, -BaseDimensions.Height / 8, -BaseDimensions.Width / 4, BaseDimensions.Height / 8);

            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 8, -BaseDimensions.Height / 8, -BaseDimensions.Width / 8, BaseDimensions.Height / 8);
            DrawChildren(g);
        }
    }
}
