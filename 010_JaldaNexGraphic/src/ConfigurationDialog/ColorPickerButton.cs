/*
 * A button that shows a chosen color as a filled swatch over its normal face, and repaints
 * whenever the color is set through SelectedColor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace JaldaNex.Graphic.ConfigurationDialog
{
	class ColorPickerButton : System.Windows.Forms.Button
	{
		private System.Drawing.Color mColor;

		public System.Drawing.Color SelectedColor
		{
			get
			{
				return mColor;
			}
			set
			{
				mColor = value;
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

			using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(mColor))
			{
				System.Drawing.Rectangle rect = pevent.ClipRectangle;
				// Shrinks the clip rectangle by 5 pixels on each side, so a 100x30 area at (0,0)
				// becomes a 90x20 swatch at (5,5) and the button border stays visible.
				rect.Inflate(-5, -5);
				pevent.Graphics.FillRectangle(brush, rect);
			}
		}


	}
}
