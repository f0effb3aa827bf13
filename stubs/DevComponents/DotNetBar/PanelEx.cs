// Stand-in for DevComponents.DotNetBar.PanelEx (third-party DotNetBar): a Panel painted with its style's background colour.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();

        /// <summary>
        /// Fills only BackColor1, flat, whereas DevExpress's PanelEx also draws the BackColor2
        /// gradient and the border.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (!Style.BackColor1.Color.IsEmpty)
            {
                using (var brush = new SolidBrush(Style.BackColor1.Color))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
        }
    }
}
