// Stand-in for Siberix.Graphics.Pen (third-party Siberix report library): a line colour and width.
namespace Siberix.Graphics
{
    public class Pen
    {
        public Pen(Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; set; }
        public float Width { get; set; }
    }
}
