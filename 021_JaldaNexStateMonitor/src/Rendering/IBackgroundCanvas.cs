/*
 * Extends the shared canvas with background drawing: a write-only background color, horizontal,
 * vertical and dashed vertical lines, dashed or solid open rectangles, and AutoFill at a y
 * coordinate. Each draw call names its owning item.
 */
using System.Drawing;

namespace JaldaNex.StateMonitor.Rendering
{
    interface IBackgroundCanvas : IDrawingCanvas
    {
        Color BackgroundColor { set; }
        void DrawHorizontalLine(IDrawableItem owner, long x1, long x2, long y, int lineWidth);
        void DrawVerticalLine(IDrawableItem owner, long x, long y1, long y2);
        void DrawDashedVerticalLine(IDrawableItem owner, long x, long y1, long y2);
        void DrawOpenRectDashed(IDrawableItem owner, Rectangle<long> r);
        void DrawOpenRectSolid(IDrawableItem owner, Rectangle<long> r, Color c);
        void AutoFill(long y);
    }
}
