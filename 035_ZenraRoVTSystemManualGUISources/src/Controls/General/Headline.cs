/*
 * Draws a bold caption with a rule beneath it, painting everything itself and redrawing when the
 * size or text changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.General
{
    /// <summary>
    /// A section heading in a dialog: its text in bold with a line below.
    /// </summary>
    public class Headline : Control
    {
        public Headline()
        {
            // User painting with double buffering avoids flicker, and ResizeRedraw repaints on
            // resize so the line spans the full width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Height = 20;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // Repaints so the new text shows right away.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, font, new Point(2, 2), ForeColor);
            }
            // The line sits two pixels above the bottom edge, at y 18 with the default height of
            // 20.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 2, Width, Height - 2);
        }
    }
}
