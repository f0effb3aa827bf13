// Stand-in for DevExpress.Utils.Text.StringInfo (third-party DevExpress): a laid-out (HTML) text.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Text
{
    public class StringInfo
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Rectangle Bounds { get; set; }
        public List<Rectangle> BlocksBounds { get; set; } = new List<Rectangle>();

        public void Offset(int x, int y)
        {
            Rectangle bounds = Bounds;
            bounds.Offset(x, y);
            Bounds = bounds;
            for (int i = 0; i < BlocksBounds.Count; i++)
            {
                Rectangle block = BlocksBounds[i];
                block.Offset(x, y);
                BlocksBounds[i] = block;
            }
        }
    }
}
