// Stand-in for DevExpress.XtraTreeList.Painter.TreeListPaintHelper (third-party DevExpress): paints the parts of a tree list the default way.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Painter
{
    public class TreeListPaintHelper
    {
        public void DrawColumn(CustomDrawColumnHeaderEventArgs e)
        {
            ControlPaint.DrawButton(e.Graphics, e.Bounds, ButtonState.Normal);
            if (e.Column != null)
            {
                TextRenderer.DrawText(e.Graphics, e.Column.Caption, SystemFonts.DefaultFont, e.Bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}
