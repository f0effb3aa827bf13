/*
 * Adapts a System.Drawing Graphics to the IGraphics interface, so drawing code can target either a
 * screen or a bitmap through one type. Every method passes its arguments unchanged to the wrapped
 * Graphics. Transforms and smoothing set through the wrapper stay on that Graphics and affect
 * every later draw call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing
{
    /// <summary>
    /// IGraphics over a System.Drawing Graphics (screen, bitmap).
    /// </summary>
    public class GraphicsWrapperGDI : IGraphics
    {
        /// <summary>
        /// The wrapped Graphics. Dispose disposes it, so a caller must not pass in a Graphics it
        /// still needs after the wrapper is disposed.
        /// </summary>
        private readonly Graphics mGraphics;

        public GraphicsWrapperGDI(Graphics graphics)
        {
            // There is no null check. A null graphics is accepted here and fails only at the first
            // call that forwards to it.
            mGraphics = graphics;
        }

        public void Clear(Color c) { mGraphics.Clear(c); }
        public void Dispose() { mGraphics.Dispose(); }
        public void DrawCurve(Pen pen, Point[] pts) { mGraphics.DrawCurve(pen, pts); }
        public void DrawEllipse(Pen pen, Rectangle rect) { mGraphics.DrawEllipse(pen, rect); }
        public void DrawImage(Image image, Rectangle rect) { mGraphics.DrawImage(image, rect); }

        /// <summary>
        /// Draws the part of image given by x, y, width and height, measured in graphicsUnit, into
        /// rect, applying attributes such as colour remapping.
        /// </summary>
        public void DrawImage(Image image, Rectangle rect, float x, float y, float width, float height, GraphicsUnit graphicsUnit, ImageAttributes attributes)
        {
            mGraphics.DrawImage(image, rect, x, y, width, height, graphicsUnit, attributes);
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { mGraphics.DrawLine(pen, x1, y1, x2, y2); }
        public void DrawLine(Pen pen, Point p1, Point p2) { mGraphics.DrawLine(pen, p1, p2); }
        public void DrawPath(Pen pen, GraphicsPath path) { mGraphics.DrawPath(pen, path); }
        public void DrawPolygon(Pen pen, Point[] pts) { mGraphics.DrawPolygon(pen, pts); }
        public void DrawRectangle(Pen pen, Rectangle rect) { mGraphics.DrawRectangle(pen, rect); }
        /// <summary>
        /// The parameters named x1 and x2 are passed to Graphics as x and y, so x2 is the top edge,
        /// not a right edge.
        /// </summary>
        public void DrawRectangle(Pen pen, float x1, float x2, float width, float height) { mGraphics.DrawRectangle(pen, x1, x2, width, height); }
        public void DrawString(string text, Font font, Brush brush, float posx, float posy) { mGraphics.DrawString(text, font, brush, posx, posy); }
        public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format) { mGraphics.DrawString(text, font, brush, x, y, format); }
        public void FillEllipse(Brush brush, Rectangle rect) { mGraphics.FillEllipse(brush, rect); }
        public void FillPath(Brush brush, GraphicsPath path) { mGraphics.FillPath(brush, path); }
        public void FillPolygon(Brush brush, Point[] pts) { mGraphics.FillPolygon(brush, pts); }
        public void FillRectangle(Brush brush, Rectangle rect) { mGraphics.FillRectangle(brush, rect); }
        /// <summary>
        /// As in DrawRectangle, x2 is the y coordinate of the top edge.
        /// </summary>
        public void FillRectangle(Brush brush, float x1, float x2, float width, float height) { mGraphics.FillRectangle(brush, x1, x2, width, height); }
        public void Flush() { mGraphics.Flush(); }
        /// <summary>
        /// RotateTransform, ScaleTransform and TranslateTransform each change the world transform,
        /// by default prepending to the current one. Their effect accumulates, so the order of
        /// calls decides where later drawing lands.
        /// </summary>
        public void RotateTransform(float angle) { mGraphics.RotateTransform(angle); }
        public void ScaleTransform(float x, float y) { mGraphics.ScaleTransform(x, y); }

        /// <summary>
        /// Turns on antialiased lines and ClearType text fitted to the pixel grid. The settings
        /// stay on the wrapped Graphics for all later calls, so call this before drawing.
        /// </summary>
        public void SetupSmoothing()
        {
            mGraphics.SmoothingMode = SmoothingMode.HighQuality;
            mGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

        public void TranslateTransform(float x, float y) { mGraphics.TranslateTransform(x, y); }
    }
}
