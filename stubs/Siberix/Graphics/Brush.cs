// Stand-in for Siberix.Graphics.Brush (third-party Siberix report library): a fill.
namespace Siberix.Graphics
{
    public abstract class Brush
    {
        public abstract Color Color { get; }
    }
}
