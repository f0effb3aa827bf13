// Stand-in for Siberix.Graphics.Brushes (third-party Siberix report library): the named fills.
namespace Siberix.Graphics
{
    public static class Brushes
    {
        public static readonly Brush Black = new SolidColorBrush(Colors.Black);
    }
}
