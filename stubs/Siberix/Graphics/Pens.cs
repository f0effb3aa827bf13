// Stand-in for Siberix.Graphics.Pens (third-party Siberix report library): the named pens.
namespace Siberix.Graphics
{
    public static class Pens
    {
        public static readonly Pen Black = new Pen(Colors.Black, 1);
    }
}
