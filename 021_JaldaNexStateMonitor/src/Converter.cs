using System.Drawing;
using System.Drawing.Drawing2D;

using JaldaNex.StateMonitor.Component;

namespace JaldaNex.StateMonitor
{
    /// <summary>
    /// Conversions between the configuration's styles and colours and those of System.Drawing.
    /// </summary>
    internal static class Converter
    {
        /// <summary>
        /// The pen dash style of a grid line style.
        /// </summary>
        internal static DashStyle InternalDashStyle2SystemDashStyle(ComponentConfiguration.GridLineStyle style)
        {
            return style == ComponentConfiguration.GridLineStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
        }

        /// <summary>
        /// A text colour that stays readable on the given background: dark on light colours,
        /// light on dark ones.
        /// </summary>
        internal static Color GetLabelColor(Color background)
        {
            double brightness = 0.299 * background.R + 0.587 * background.G + 0.114 * background.B;
            return brightness >= 128 ? GraphicsLayoutManager.Colors.TextColorDark : GraphicsLayoutManager.Colors.TextColorLight;
        }
    }
}
