/*
 * Bundles the brushes and pens for one colour scheme of matrix items. A scheme is built either
 * from four explicit colours or from one base HSL colour by shifting its lightness.
 * SwitchMatrixStyles lists the default grey scheme followed by eight hue-based ones, so callers
 * can pick a scheme by index.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.View
{
    using System.Drawing;

    public class SwitchMatrixStyle
    {
        /// <summary>
        /// Grey scheme: mid-grey fill with a darker border, and a lighter fill and border when
        /// highlighted.
        /// </summary>
        public static readonly SwitchMatrixStyle DefaultSytle = new SwitchMatrixStyle(Color.FromArgb(210, 210, 210), Color.FromArgb(130, 130, 130),
                                                                    Color.FromArgb(230, 230, 230), Color.FromArgb(160, 160, 160));

        public SwitchMatrixStyle(Color bgColor, Color borderColor, Color bgColorH, Color borderColorH)
        {
            BackgroundBrush = new SolidBrush(bgColor);
            BorderPen = new Pen(borderColor, Thickness);
            BorderBrush = new SolidBrush(borderColor);
            BackgroundBrushHighlight = new SolidBrush(bgColorH);
            BorderPenHighlight = new Pen(borderColorH, Thickness);
        }

        /// <summary>
        /// Border lightness is the base minus 0.2. The highlighted fill is plus 0.2 lightness and
        /// minus 0.05 saturation, and the highlighted border is plus 0.1 lightness. FromHSL clamps
        /// each value. For a base of about S 0.9 and L 0.6, this gives a border near L 0.4, a
        /// highlighted fill near L 0.8 with S 0.85, and a highlighted border near L 0.7.
        /// </summary>
        public SwitchMatrixStyle(HSLColor baseColor)
        {
            BackgroundBrush = new SolidBrush(baseColor);
            var borderColor = HSLColor.FromHSL(baseColor.H, baseColor.S, baseColor.L - 0.2);
            BorderPen = new Pen(borderColor, Thickness);
            BorderBrush = new SolidBrush(borderColor);

            //highlighted
            BackgroundBrushHighlight =
                new SolidBrush(HSLColor.FromHSL(baseColor.H, baseColor.S - 0.05, baseColor.L + 0.2));
            BorderPenHighlight = new Pen(HSLColor.FromHSL(baseColor.H, baseColor.S, baseColor.L + 0.1), Thickness);
        }

        public Brush BackgroundBrush { get; private set; }

        public Brush BackgroundBrushHighlight { get; private set; }

        public Brush BorderBrush { get; private set; }

        public Pen BorderPen { get; private set; }

        public Pen BorderPenHighlight { get; private set; }

        #region Private Constants

        /// <summary>
        /// Shared width of both border pens.
        /// </summary>
        private const float Thickness = 2f;
        #endregion
    }

    public static class SwitchMatrixStyles
    {
        /// <summary>
        /// Index 0 is the grey default. The others differ only in hue, with saturation 0.9 and
        /// lightness 0.6; 359 is the highest hue FromHSL accepts.
        /// </summary>
        public static readonly SwitchMatrixStyle[] Styles = {
                                                                SwitchMatrixStyle.DefaultSytle,
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(25, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(90, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(210, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(281, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(54, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(359, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(175, 0.9, 0.6)),
                                                                new SwitchMatrixStyle(HSLColor.FromHSL(315, 0.9, 0.6))
                                                            };
    }
}
