/*
 * Fixed RGB colors for drawing, grouped in two nested classes. One group holds two error reds, a
 * dark gray, white and black. The other holds blue, green and orange, each with a darker variant,
 * plus four grays. All are static readonly fields, set once when their nested class is first used,
 * so every caller shares the same values.
 */
using System.Drawing;


namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common
{
    class Palette
    {
        public Palette()
        {
        }

        #region Nested type: Custom

        public class Custom
        {
            public static readonly Color ErrorRed = Color.FromArgb(237, 28, 32);
            public static readonly Color ErrorRedDark = Color.FromArgb(166, 13, 17);
            public static readonly Color DarkGray = Color.FromArgb(51, 54, 55);
            public static readonly Color White = Color.FromArgb(255, 255, 255);
            public static readonly Color Black = Color.FromArgb(0, 0, 0);
        }

        #endregion

        #region Nested type: Vector

        public class Vector
        {
            public static readonly Color VectorBlue = Color.FromArgb(2, 143, 195);
            public static readonly Color VectorBlueDark = Color.FromArgb(1, 98, 135);
            public static readonly Color VectorGreen = Color.FromArgb(0, 167, 101);
            public static readonly Color VectorGreenDark = Color.FromArgb(15, 91, 58);
            public static readonly Color VectorOrange = Color.FromArgb(239, 124, 0);
            public static readonly Color VectorOrangeDark = Color.FromArgb(166, 87, 0);

            /// <summary>
            /// The grays run from lightest (1) to darkest (4).
            /// </summary>
            public static readonly Color VectorGray1 = Color.FromArgb(218, 222, 225);
            public static readonly Color VectorGray2 = Color.FromArgb(177, 182, 186);
            public static readonly Color VectorGray3 = Color.FromArgb(132, 139, 142);
            public static readonly Color VectorGray4 = Color.FromArgb(86, 92, 94);
        }

        #endregion
    }
}
