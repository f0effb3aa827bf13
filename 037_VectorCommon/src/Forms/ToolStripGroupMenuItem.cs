/*
 * Menu item painted as a non-selectable heading, with a light vertical gradient background and its
 * text left-aligned and vertically centred.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    public class ToolStripGroupMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Returning false keeps the item from being selected.
        /// </summary>
        public override bool CanSelect
        {
            get
            {
                return false;
            }
        }

        public ToolStripGroupMenuItem(string text)
            : base()
        {
            Text = text;
            Font = new Font(SystemFonts.DefaultFont.FontFamily, 9.25f, FontStyle.Regular);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            StringFormat stringFormat = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };
            // Shifts the text 5 pixels right of the content area while keeping the same width and
            // height.
            Rectangle rect = new Rectangle(ContentRectangle.X + 5, ContentRectangle.Y, ContentRectangle.Width, ContentRectangle.Height);
            // The gradient runs from top to bottom, from near-white (250, 250, 250) to the system
            // control colour.
            LinearGradientBrush brush = new LinearGradientBrush(ContentRectangle, Color.FromArgb(255, 250, 250, 250), SystemColors.Control, LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(brush, ContentRectangle);
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), rect, stringFormat);
        }
    }
}
