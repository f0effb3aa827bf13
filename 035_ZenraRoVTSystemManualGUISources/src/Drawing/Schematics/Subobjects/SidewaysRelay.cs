/*
 * Draws a relay laid out horizontally: a lead stub at each end and a switch blade between them
 * that lies flat when State is 1 and tilts upward otherwise. Only the interior drawing of Relay is
 * replaced. The other constructor arguments go to Relay unchanged, and drawActive selects the
 * toolbox's inactive pens for this component.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class SidewaysRelay : Relay
    {
        private readonly bool mDrawActive;

        public SidewaysRelay(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool fixedName = false, bool drawActive = true) : base(name, x, y, width, height, onlineStateProvider, fixedName)
        {
            mDrawActive = drawActive;
        }

        protected override void DrawInterior(IGraphics g)
        {
            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectInactivePens();
            }

            DrawBackground(g);
            // The stubs cover the outer quarters of the width, leaving the middle half for the
            // blade.
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, 0, BaseDimensions.Width / 2, 0);
            var switchPen = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            // Any State other than 1 draws the open position, with the blade's right end raised by
            // Height/4.
            if (State == 1)
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            }
            else
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 4);
            }

            // The shared toolbox pens are restored here so that later components are not drawn
            // inactive.
            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectActivePens();
            }
        }
    }
}
