// Stand-in for the host LIN library's button cell that can be disabled (namespace ZenraRo.LIN.SIL).
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.LIN.SIL
{
    /// <summary>
    /// A button cell that is drawn grey while disabled; the grid checks Enabled before it acts on a click.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        private bool mEnabled = true;

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public override object Clone()
        {
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = mEnabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            if (mEnabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                           cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            using (SolidBrush back = new SolidBrush(cellStyle.BackColor))
            {
                graphics.FillRectangle(back, cellBounds);
            }
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            Rectangle button = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 4, cellBounds.Height - 4);
            ControlPaint.DrawButton(graphics, button, ButtonState.Inactive);
            TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, button, SystemColors.GrayText);
        }
    }
}
