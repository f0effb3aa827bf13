/*
 * Base for rear-panel parts, adding two drawing helpers: one draws lines and one draws
 * horizontally centred text. Both take their pen, font and format from the shared
 * PhysViewDrawingToolbox instance, so components using them draw alike.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews
{
    public class PhysViewComponent : Drawable
    {
        /// <inheritdoc />
        public PhysViewComponent(string name, int xOffset, int yOffset) : base(name, xOffset, yOffset)
        {
        }

        protected void DrawLine(IGraphics g, int x1, int y1, int x2, int y2)
        {
            g.DrawLine(PhysViewDrawingToolbox.Instance.Pens.DefaultLinePen, x1, y1, x2, y2);
        }

        protected void DrawText(IGraphics g, string text, int x, int y)
        {
            g.DrawString(text, PhysViewDrawingToolbox.Instance.Fonts.MediumFont, Brushes.Black, x, y, PhysViewDrawingToolbox.Instance.StringFormats.AlignCenterH);
        }
    }
}
