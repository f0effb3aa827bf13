using System.Drawing;

namespace Vector.Common
{
    /// <summary>
    /// The house colours of grid lines and alternating rows.
    /// </summary>
    public static class GridColors
    {
        /// <summary>
        /// Colour of the horizontal and vertical grid lines.
        /// </summary>
        public static Color GridLines => SystemColors.ControlLight;

        /// <summary>
        /// Background colour of every second row.
        /// </summary>
        public static Color EvenRows => Color.FromArgb(245, 245, 245);
    }
}
