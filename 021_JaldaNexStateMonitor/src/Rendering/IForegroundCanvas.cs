/*
 * Adds foreground drawing to the shared canvas: lines, rhombuses, text and per-owner effects, plus
 * a write-only default text color. Lines, rhombuses and text have overloads with and without an
 * explicit color. The text overloads take long or int positions together with a font size and a
 * TextAlignment. MeasureText returns an int for a string at a given font size, so callers can size
 * text before they draw it.
 */
using System.Drawing;

namespace JaldaNex.StateMonitor.Rendering
{
    interface IForegroundCanvas : IDrawingCanvas
    {
        Color DefaultTextColor{ set; }
        
        void DrawLine(IDrawableItem owner, Point<long> p1, Point<long> p2);
        void DrawLine(IDrawableItem owner, Point<long> p1, Point<long> p2, Color c);
        void DrawRhombus(IDrawableItem owner, Rectangle<int> r, Color backColor);
        void DrawRhombus(IDrawableItem owner, Rectangle<int> r, Color backColor, Color lineColor);
        void DrawText(IDrawableItem owner, long x, long y, string text, int fontSize, TextAlignment align);
        void DrawText(IDrawableItem owner, int x, int y, string text, int fontSize, TextAlignment align);
        void DrawText(IDrawableItem owner, long x, long y, string text, Color c, int fontSize, TextAlignment align);
        void DrawText(IDrawableItem owner, int x, int y, string text, Color c, int fontSize, TextAlignment align);
        void SetEffect(IDrawableItem owner, Effect e, bool enable, Color c);
        int MeasureText(string text, int fontSize);
    }
}
