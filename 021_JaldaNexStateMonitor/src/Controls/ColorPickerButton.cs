/*
 * Button that paints a solid swatch of its selected color over the standard button face, and
 * repaints as soon as that color is set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.StateMonitor.Controls
{
    internal class ColorPickerButton : Button
    {
        private Color mColor;

        public Color SelectedColor
        {
            get
            {
                return mColor;
            }
            set
            {
                mColor = value;
                // Refresh forces an immediate repaint, so OnPaint draws the new swatch at once.
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            if (ClientRectangle.Size.IsEmpty)
            {
                return;
            }

            using (Brush background = new SolidBrush(mColor))
            {
                Rectangle backgroundRectangle = ClientRectangle;
                // Shrinking by 5 pixels on each edge leaves a margin of button face around the
                // swatch. A 40x30 client area yields a 30x20 swatch at (5,5).
                backgroundRectangle.Inflate(-5, -5);
                pevent.Graphics.FillRectangle(background, backgroundRectangle);
            }
        }
    }
}
