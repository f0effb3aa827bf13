using System;
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.View
{
    /// <summary>
    /// Represents a RGB Color
    /// </summary>
    public class HSLColor
    {
        /// <summary>
        /// Stores plain RGBA bytes. Hue, saturation and luminosity are computed on demand from
        /// System.Drawing.Color.
        /// </summary>
        public byte A;
        public byte B;
        public byte G;
        public byte R;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public HSLColor()
        {
            R = 255;
            G = 255;
            B = 255;
            A = 255;
        }

        /// <summary>
        /// Create from another Color
        /// </summary>
        /// <param name="value">Color</param>
        public HSLColor(Color value)
        {
            R = value.R;
            G = value.G;
            B = value.B;
            A = value.A;
        }

        /// <summary>
        /// Hue [0..360]
        /// </summary>
        public float H
        {
            // GetBrightness returns HSL lightness, which is why the L property uses it.
            get { return ((Color)this).GetHue(); }
        }

        /// <summary>
        /// Luminosity [0..1]
        /// </summary>
        public float L
        {
            get { return ((Color)this).GetBrightness(); }
        }

        /// <summary>
        /// Saturation [0..1]
        /// </summary>
        public float S
        {
            get { return ((Color)this).GetSaturation(); }
        }

        /// <summary>
        /// Clamp a value between a min and max
        /// </summary>
        /// <param name="value">value to clamp</param>
        /// <param name="min">minimum</param>
        /// <param name="max">maximum</param>
        /// <returns></returns>
        private static double Clamp(double value, double min, double max)
        {
            return (value < min) ? min : (value > max) ? max : value;
        }

        /// <summary>
        /// Create color from HSL values
        /// </summary>
        /// <param name="h">Hue</param>
        /// <param name="s">Saturation</param>
        /// <param name="l">Luminosity</param>
        /// <returns>Color</returns>
        public static HSLColor FromHSL(Double h, Double s, Double l)
        {
            // Hue is clamped to 359 rather than 360. Hue 360 would give sextant 6, which no case
            // handles, and the colour would fall back to grey.
            return FromHSLA(Clamp(h, 0, 360 - 1), Clamp(s, 0, 1), Clamp(l, 0, 1), 1);
        }

        /// <summary>
        /// Create color from HSL values
        /// </summary>
        /// <param name="h">Hue</param>
        /// <param name="s">Saturation</param>
        /// <param name="l">Luminosity</param>
        /// <param name="a">Alpha</param>
        /// <returns>Color</returns>
        public static HSLColor FromHSLA(Double h, Double s, Double l, Double a)
        {
            // Hue is scaled to 0..1 here, then multiplied by 6 below to select one of six 60°
            // sextants.
            h = h / 360f;
            if (a > 1)
                a = 1;

            Double r = l;
            Double g = l;
            Double b = l;
            // v is the largest channel and m the smallest. If v is 0, the colour is black and r, g
            // and b stay at l.
            Double v = (l <= 0.5) ? (l * (1.0 + s)) : (l + s - l * s);

            if (v > 0)
            {
                Double m = l + l - v;
                Double sv = (v - m) / v;
                h *= 6.0;
                int sextant = (int)h;
                // fract is the position within the sextant, and vsf blends between m and v. Hue 90
                // gives sextant 1 and fract 0.5.
                Double fract = h - sextant;
                Double vsf = v * sv * fract;
                Double mid1 = m + vsf;
                Double mid2 = v - vsf;

                switch (sextant)
                {
                    case 0:
                        r = v;
                        g = mid1;
                        b = m;
                        break;
                    case 1:
                        r = mid2;
                        g = v;
                        b = m;
                        break;
                    case 2:
                        r = m;
                        g = v;
                        b = mid1;
                        break;
                    case 3:
                        r = m;
                        g = mid2;
                        b = v;
                        break;
                    case 4:
                        r = mid1;
                        g = m;
                        b = v;
                        break;
                    case 5:
                        r = v;
                        g = m;
                        b = mid2;
                        break;
                }
            }
            // Convert.ToByte rounds and throws on values outside 0..255. The inputs must therefore
            // stay in 0..1, which FromHSL guarantees by clamping.
            var rgb = new HSLColor
                          {
                              R = Convert.ToByte(r * 255.0f),
                              G = Convert.ToByte(g * 255.0f),
                              B = Convert.ToByte(b * 255.0f),
                              A = Convert.ToByte(a * 255.0f)
                          };
            return rgb;
        }

        /// <summary>
        /// Convert HSLColor to a .Net color
        /// </summary>
        /// <param name="rgb">HSLColor</param>
        /// <returns>Color</returns>
        public static implicit operator Color(HSLColor rgb)
        {
            Color c = Color.FromArgb(rgb.A, rgb.R, rgb.G, rgb.B);
            return c;
        }

        /// <summary>
        /// Convert Color to HSLColor
        /// </summary>
        /// <param name="c">Color</param>
        /// <returns>HSLColor</returns>
        public static explicit operator HSLColor(Color c)
        {
            return new HSLColor(c);
        }
    }
}
