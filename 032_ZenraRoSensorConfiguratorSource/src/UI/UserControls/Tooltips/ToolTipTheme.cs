using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Tooltips
{
    /// <summary>
    ///     The colors that make up a tooltip theme.
    /// </summary>
    internal class ToolTipTheme
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ToolTipTheme" /> class.
        /// </summary>
        public ToolTipTheme()
        {
            // The default theme is one shared instance. Every tooltip created by a manager
            // references the same object, so changing a color affects all of them.
            TextColor = Color.FromArgb(0x3B, 0x3B, 0x3B);
            BorderColor = Color.FromArgb(0x69, 0x76, 0x84);
            // White at the top fading to a light gray-blue at the bottom. The text and border
            // colors are darker so they stay readable on both ends of the gradient.
            GradientTopColor = Color.FromArgb(0XFF, 0XFF, 0xFF);
            GradientBottomColor = Color.FromArgb(0xD8, 0xDC, 0xE0);
        }

        /// <summary>
        ///     Gets or sets the color of the text border.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        ///     Gets or sets the color of the bottom of the tooltip.
        /// </summary>
        public Color GradientBottomColor { get; set; }

        /// <summary>
        ///     Gets or sets the color of the top of the tooltip.
        /// </summary>
        public Color GradientTopColor { get; set; }

        /// <summary>
        ///     Gets or sets the color of the text.
        /// </summary>
        public Color TextColor { get; set; }
    }
}
