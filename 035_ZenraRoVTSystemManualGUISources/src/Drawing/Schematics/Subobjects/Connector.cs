/*
 * Draws a connector as a white-filled circle of the configured connector size with its name below.
 * When drawn inactive, it switches the shared drawing toolbox to inactive pens for its own drawing
 * only.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Connector
    /// </summary>
    public class Connector : SchematicComponent
    {
        readonly bool mDrawActive;
        public Connector(string name, int x, int y, bool drawActive = true)
            : base(name, x, y)
        {
            BaseDimensions.Width = SchematicDrawingToolbox.Instance.Settings.ConnectorSize;
            BaseDimensions.Height = SchematicDrawingToolbox.Instance.Settings.ConnectorSize;

            mDrawActive = drawActive;
        }

        public override void Draw(IGraphics g)
        {
            // The pen set is shared through the toolbox singleton. Selecting inactive pens here
            // changes what SchematicLinePen returns for the rest of this call.
            if (!mDrawActive)
                SchematicDrawingToolbox.Instance.SelectInactivePens();

            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height
                    )
            );

            g.DrawEllipse(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height
                    )
            );

            // Places the text one diameter to the left of centre, with its top at 0.6 × size, just
            // below the circle edge at 0.5.
            g.DrawString(Name, SchematicDrawingToolbox.Instance.Fonts.MediumFont, SchematicDrawingToolbox.Instance.Brushes.FontBrush, -BaseDimensions.Width, 0.6f * BaseDimensions.Height);

            // Restores the active pens. Without this, every later drawing through the toolbox
            // would keep the inactive look.
            if (!mDrawActive)
                SchematicDrawingToolbox.Instance.SelectActivePens();
        }
    }
}
