/*
 * Paints the VT6000 panel. Neither the back nor the front view adds any children. On top of the
 * base front view, the front view draws a framed channel area, a firmware updater sketch, two USB
 * port blocks and a green power LED with its caption.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    internal class VT6000PhysView : VTPhysViewBase
    {
        // C'tor
        public VT6000PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
            : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
        }
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
        }

        protected override void DrawInternalFrontView(IGraphics g)
        {
            base.DrawInternalFrontView(g);

            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, -297, 110, 634));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, -297, 110, 634));

            // The updater box is 40 by 40 starting at y=-20. The polygon and the inner white
            // rectangle are placed relative to yPos, so changing yPos moves the whole sketch.
            int yPos = -20;
            g.FillRectangle(Brushes.White, -40.0f, yPos, 40.0f, 40.0f);
            g.DrawRectangle(Pens.Black, -40.0f, yPos, 40.0f, 40.0f);

            Point[] sketch = new[] { new Point(-36, yPos + 4), new Point(-36, yPos + 36), new Point(-10, yPos + 36), new Point(-4, yPos + 26), new Point(-4, yPos + 14), new Point(-10, yPos + 4) };
            g.FillPolygon(Brushes.Silver, sketch);
            g.FillRectangle(Brushes.White, -24.0f, yPos + 12, 8.0f, 16.0f);

            Toolbox.DrawText(g, "Firmware", 6, -10);
            Toolbox.DrawText(g, "Updater", 6, 0);

            yPos = 95;
            // Each USB block is 50 by 18 starting at yPos, but its caption uses a fixed y of 100
            // or 200, five units lower. The captions therefore do not follow a change of yPos.
            g.FillRectangle(Brushes.Black, -40.0f, yPos, 50.0f, 18.0f);
            Toolbox.DrawText(g, "USB", 20, 100);
            yPos = 195;
            g.FillRectangle(Brushes.Black, -40.0f, yPos, 50.0f, 18.0f);
            Toolbox.DrawText(g, "USB", 20, 200);

            Toolbox.DrawLED(g, -35, 305, LEDColors.Green);
            Toolbox.DrawText(g, "Power", -25, 300);
        }
    }
}
