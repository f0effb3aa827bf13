namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using DevExpress.XtraTreeList;

    /// <summary>
    /// A helper class containing extension methods for drawing empty cells for CustomDrawNodeCellEventArgs
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1206:DeclarationKeywordsMustFollowOrder", Justification = "Code reviewed")]
    internal static class CustomCellDrawingExtensions
    {
        /// <summary>
        /// Draws an empty cell
        /// </summary>
        /// <param name="e">The <see cref="CustomDrawNodeCellEventArgs"/> used for drawing</param>
        public static void DrawEmptyCell(this CustomDrawNodeCellEventArgs e)
        {
            // Only the background is painted and no cell value or text, so the cell shows empty;
            // the style still follows the node's appearance.
            e.Appearance.DrawBackground(e.Cache, e.Bounds);
            if (e.Focused)
            {
                // Width and height are cut by one because DrawRectangle draws its right and bottom
                // edges one pixel outside the rectangle, which would fall outside the cell bounds.
                var rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                using (var pen = new Pen(Brushes.Black, 1.0f))
                {
                    pen.DashStyle = DashStyle.Dot;
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
        }
    }
}
