// Stand-in for Siberix.Graphics.Color (third-party Siberix report library): an RGB colour.
namespace Siberix.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }
}
