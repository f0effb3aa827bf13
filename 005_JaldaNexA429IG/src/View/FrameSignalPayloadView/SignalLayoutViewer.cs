using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    /// <summary>
    /// Draws the layout of the 32-bit A429 word above the raw data table: parity (bit 32), SSM (bits 31-30),
    /// data (bits 29-11), SDI (bits 10-9) and label (bits 8-1), in the widths of the table's columns.
    /// Without SSM or SDI those bits count to the data field.
    /// </summary>
    public class SignalLayoutViewer : Panel
    {
        public SignalLayoutViewer()
        {
            DoubleBuffered = true;
        }

        public bool HasSDI { get; set; }

        public bool HasSSM { get; set; }

        public int ColLabelWidth { get; set; }

        public int ColSDIWidth { get; set; }

        public int ColPayloadWidth { get; set; }

        public int ColParityWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int parity = ColParityWidth;
            int payload = ColPayloadWidth;
            int sdi = ColSDIWidth;
            int label = ColLabelWidth;
            // The payload column holds the SSM and data bits: split it 2:19 when the word has an SSM.
            int ssm = HasSSM ? payload * 2 / 21 : 0;
            int x = 0;
            x = DrawField(e.Graphics, x, parity, "P 32");
            if (HasSSM)
            {
                x = DrawField(e.Graphics, x, ssm, "SSM 31-30");
                x = DrawField(e.Graphics, x, payload - ssm, HasSDI ? "Data 29-11" : "Data 29-9");
            }
            else
            {
                x = DrawField(e.Graphics, x, payload, HasSDI ? "Data 31-11" : "Data 31-9");
            }
            x = DrawField(e.Graphics, x, sdi, HasSDI ? "SDI 10-9" : "");
            DrawField(e.Graphics, x, label, "Label 8-1");
        }

        private int DrawField(Graphics graphics, int x, int width, string text)
        {
            if (width <= 0)
            {
                return x;
            }
            Rectangle bounds = new Rectangle(x, 0, width - 1, ClientSize.Height - 1);
            graphics.DrawRectangle(SystemPens.ControlDark, bounds);
            TextRenderer.DrawText(graphics, text, Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            return x + width;
        }
    }
}
