// Stand-in for Siberix.Graphics.Colors (third-party Siberix report library): the named colours the callers use.
namespace Siberix.Graphics
{
    public static class Colors
    {
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color White = new Color(255, 255, 255);
        public static readonly Color LightGray = new Color(211, 211, 211);
        public static readonly Color WhiteSmoke = new Color(245, 245, 245);
    }
}
