/*
 * Declares fill, draw and transform calls shaped after System.Drawing.Graphics. IDrawable.Draw
 * receives one, so drawing code targets this interface rather than a concrete Graphics object.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    public interface IGraphics
    {
        void Clear(Color c);
        /// <summary>
        /// Dispose is declared directly rather than inherited from IDisposable, so a using block
        /// does not accept an IGraphics and callers must invoke it explicitly.
        /// </summary>
        void Dispose();

        void DrawCurve(Pen pen, Point[] pts);
        void DrawEllipse(Pen pen, Rectangle rect);
        void DrawImage(Image image, Rectangle rect);

        void DrawImage(Image image, Rectangle rect, float x, float y, float width, 
            float height, GraphicsUnit graphicsUnit, ImageAttributes attributes);
        void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
        void DrawLine(Pen pen, Point p1, Point p2);
        void DrawPath(Pen pen, GraphicsPath path);
        void DrawPolygon(Pen pen, Point[] pts);
        void DrawRectangle(Pen pen, Rectangle rect);
        void DrawRectangle(Pen pen, float x1, float x2, float width, float height);
        void DrawString(string text, Font font, Brush brush, float posx, float posy);
        void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format);

        void FillEllipse(Brush brush, Rectangle rect);
        void FillPath(Brush brush, GraphicsPath path);
        void FillPolygon(Brush brush, Point[] pts);
        void FillRectangle(Brush brush, Rectangle rect);
        void FillRectangle(Brush brush, float x1, float x2, float width, float height);

        void Flush();
        void RotateTransform(float angle);
        void ScaleTransform(float x, float y);
        void SetupSmoothing();
        void TranslateTransform(float x, float y);
    }
}
