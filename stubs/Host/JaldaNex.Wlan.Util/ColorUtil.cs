// Stand-in for the host's colour conversions (namespace JaldaNex.Wlan.Util): a colour as 0x00RRGGBB.
using System.Drawing;

namespace JaldaNex.Wlan.Util
{
    /// <summary>
    /// Converts colours to and from their numeric form.
    /// </summary>
    public static class ColorUtil
    {
        public static Color UInt32ToColor(uint value)
        {
            return Color.FromArgb((int)((value >> 16) & 0xFF), (int)((value >> 8) & 0xFF), (int)(value & 0xFF));
        }

        public static uint ColorToUInt(Color color)
        {
            return ((uint)color.R << 16) | ((uint)color.G << 8) | color.B;
        }
    }
}
