// Stand-in for Siberix.Report.Section.ICanvas (third-party Siberix report library): a drawing area: lines, rectangles, ellipses and texts in page points.
namespace Siberix.Report.Section
{
    public interface ICanvas
    {
        string Id { get; set; }
        RelativeHeight Height { get; set; }
        void DrawLine(Siberix.Graphics.Pen pen, float x1, float y1, float x2, float y2);
        void DrawPolygon(Siberix.Graphics.Pen pen, Siberix.Graphics.Brush brush, System.Drawing.PointF[] points);
        void DrawText(string text, float size, float x, float y);
    }
}
