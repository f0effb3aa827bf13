// Stand-in for Siberix.Graphics.SolidColorBrush (third-party Siberix report library): a fill of one colour.
namespace Siberix.Graphics
{
    public class SolidColorBrush : Brush
    {
        private readonly Color mColor;

        public SolidColorBrush(Color color)
        {
            mColor = color;
        }

        public override Color Color
        {
            get { return mColor; }
        }
    }
}
