// Stand-in for Siberix.Report.Section.CanvasElement (third-party Siberix report library): a drawing area that keeps its drawing operations as PDF path operators.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Siberix.Report.Section
{
    /// <summary>
    /// Records each drawing call as one PDF content-operator string in Operations, with colours
    /// scaled to 0–1, numbers in invariant two-decimal form and every y coordinate wrapped as a
    /// {Y…} placeholder; Lines yields nothing.
    /// </summary>
    public class CanvasElement : Element, ICanvas
    {
        public RelativeHeight Height { get; set; }

        /// <summary>The drawing as PDF content operators, y downwards from the page top.</summary>
        public List<string> Operations { get; } = new List<string>();

        private static string N(float v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Rgb(Siberix.Graphics.Color c)
        {
            return N(c.R / 255f) + " " + N(c.G / 255f) + " " + N(c.B / 255f);
        }

        public void DrawLine(Siberix.Graphics.Pen pen, float x1, float y1, float x2, float y2)
        {
            Operations.Add(Rgb(pen.Color) + " RG " + N(pen.Width) + " w " + N(x1) + " {Y" + N(y1) + "} m " + N(x2) + " {Y" + N(y2) + "} l S");
        }

        public void DrawPolygon(Siberix.Graphics.Pen pen, Siberix.Graphics.Brush brush, System.Drawing.PointF[] points)
        {
            if (points.Length < 2)
            {
                return;
            }
            StringBuilder path = new StringBuilder();
            for (int i = 0; i < points.Length; i++)
            {
                path.Append(N(points[i].X) + " {Y" + N(points[i].Y) + "} " + (i == 0 ? "m " : "l "));
            }
            path.Append("h ");
            if (brush != null)
            {
                Operations.Add(Rgb(brush.Color) + " rg " + path + "f");
            }
            if (pen != null)
            {
                Operations.Add(Rgb(pen.Color) + " RG " + N(pen.Width) + " w " + path + "S");
            }
        }

        public void DrawText(string text, float size, float x, float y)
        {
            Operations.Add("0 0 0 rg BT /F1 " + N(size) + " Tf " + N(x) + " {Y" + N(y + size) + "} Td (" + Report.Escape(text) + ") Tj ET");
        }

        public override IEnumerable<string> Lines()
        {
            yield break;
        }
    }
}
