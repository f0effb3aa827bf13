/*
 * Declares the drawing operations shared by the background and foreground canvases. Rectangle
 * overloads take long or int coordinates, with or without an explicit line color. Points use
 * either the default color or a given one. The default line, fill, border and point colors are
 * write-only, and every call passes the drawable item that owns it.
 */
using System.Drawing;


namespace JaldaNex.StateMonitor.Rendering
{
    interface IDrawingCanvas
    {
        IWorldSection WorldSection { get;  }
        Color DefaultLineColor{ set; }
        Color DefaultFillColor{ set; }
        Color DefaultBorderColor{ set; }
        Color DefaultPointColor{ set; }

        void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<long> r, Color lineColor, Color fillColor);
        void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<int> r, Color lineColor, Color fillColor);
        void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<long> r, Color fillColor);
        void DrawRectangleWithBorder(IDrawableItem owner, Rectangle<int> r, Color fillColor);
        void DrawRectangleWithoutBorder(IDrawableItem owner, Rectangle<long> r, Color fillColor);
        void DrawPoint(IDrawableItem owner, Point<long> p);
        void DrawPoint(IDrawableItem owner, Point<long> p, Color c);
    }
}
