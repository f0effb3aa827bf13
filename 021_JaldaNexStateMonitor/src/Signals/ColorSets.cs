/*
 * Provides the color palettes for value mappings: ColorSets holds four fixed lists named Gray,
 * Yellow, Green and Blue, and ColorSet wraps one theme-ordered combination of them. The ordered
 * list puts the chosen theme first and then continues through the cycle Yellow, Green, Blue, Gray,
 * so the colors taken first all come from the chosen theme. ColorSet's indexer gives a default
 * color for negative indexes and wraps indexes past the end, so callers can keep counting up
 * without checking the length.
 */
using System.Collections.Generic;
using System.Drawing;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Built once per use, for example by ColorConfiguration while it assigns colors. It only reads
    /// its list after construction.
    /// </summary>
    class ColorSet
    {
        /// <summary>
        /// For the four listed themes this holds 68 colors, four lists of 17 entries each.
        /// </summary>
        List<Color> mColors;
        Color mDefaultColor;
        internal Color DefaultColor
        {
            get { return mDefaultColor; }
        }

        /// <summary>
        /// A negative index returns the default color. An index within range returns that entry. A
        /// larger index wraps by modulo: with 68 colors, index 70 gives entry 2.
        /// </summary>
        public Color this[int index]
        {
            get
            {
                return (index < 0) ? mDefaultColor
                    : ((mColors.Count > index)
                    ? mColors[index]
                    : mColors[index % mColors.Count]);
            }
        }

        /// <summary>
        /// Constructor, copies all colors of a given type to the set.
        /// </summary>
        /// <param name="t"></param>
        internal ColorSet(ColorSetType t)
            : this(t, ColorSets.DefaultColor)
        {
        }

        /// <summary>
        /// Constructor, copies all colors of a given type to the set.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="defaultColor"></param>
        internal ColorSet(ColorSetType t, Color defaultColor)
        {
            // The color list comes from GetColorsSortedBySetType, so index 0 is the first color of
            // the chosen theme.
            mDefaultColor = defaultColor;
            mColors = ColorSets.GetColorsSortedBySetType(t);
        }
    }

    /// <summary>
    /// Only static members, and the private constructor keeps instances from being created.
    /// </summary>
    sealed class ColorSets
    {
        private ColorSets()
        {
        }
        /// <summary>
        /// Used as ColorSet's default color and as ColorConfiguration's initial default color.
        /// </summary>
        internal static Color DefaultColor
        {
            get { return Color.FromArgb(250, 250, 250); }
        }

        /// <summary>
        /// Returns just one theme's own list. Any value other than the four named themes falls back
        /// to Gray.
        /// </summary>
        internal static List<Color> GetColors(ColorSetType t)
        {
            switch (t)
            {
                case ColorSetType.Blue:
                    return Blue;
                case ColorSetType.Gray:
                    return Gray;
                case ColorSetType.Green:
                    return Green;
                case ColorSetType.Yellow:
                    return Yellow;
                default:
                    return Gray;
            }

        }

        /// <summary>
        /// Appends all four lists, starting at the chosen theme and following the cycle Yellow,
        /// Green, Blue, Gray. For example, Blue gives Blue, Gray, Yellow, Green. Only these four
        /// types are handled.
        /// </summary>
        internal static List<Color> GetColorsSortedBySetType(ColorSetType t)
        {
            List<Color> colorList = new List<Color>();
            switch (t)
            {
                case ColorSetType.Yellow:
                    colorList.AddRange(Yellow);
                    colorList.AddRange(Green);
                    colorList.AddRange(Blue);
                    colorList.AddRange(Gray);
                    break;
                case ColorSetType.Green:
                    colorList.AddRange(Green);
                    colorList.AddRange(Blue);
                    colorList.AddRange(Gray);
                    colorList.AddRange(Yellow);
                    break;
                case ColorSetType.Blue:
                    colorList.AddRange(Blue);
                    colorList.AddRange(Gray);
                    colorList.AddRange(Yellow);
                    colorList.AddRange(Green);
                    break;
                case ColorSetType.Gray:
                    colorList.AddRange(Gray);
                    colorList.AddRange(Yellow);
                    colorList.AddRange(Green);
                    colorList.AddRange(Blue);
                    break;
            }
            return colorList;
        }

        #region Value Color Configuration Items Begin
        #region Green Begin
        /// <summary>
        /// Each access builds a new list, so changes a caller makes to the result do not carry over
        /// to later calls.
        /// </summary>
        private static List<Color> Green
        {
            get
            {
                return new List<Color>( new Color[] 
                                           {
                                                Color.FromArgb(225, 231, 193),
                                                Color.FromArgb(209, 226, 171),
                                                Color.FromArgb(194, 221, 184),
                                                Color.FromArgb(146, 237, 126),
                                                Color.FromArgb(169, 203, 114),
                                                Color.FromArgb(151, 197, 156),
                                                Color.FromArgb(84, 189,  89),
                                                Color.FromArgb(88, 171, 39),
                                                Color.FromArgb(111, 154, 25),
                                                Color.FromArgb(105, 122, 35),
                                                Color.FromArgb(30, 159, 45),
                                                Color.FromArgb(0, 159, 116),
                                                Color.FromArgb(54, 131, 89),
                                                Color.FromArgb(7, 117, 99),
                                                Color.FromArgb(0, 84, 74),
                                                Color.FromArgb(66, 82, 17),
                                                Color.FromArgb(21, 51, 2)
                                           });
            }
        }
        #endregion Green End

        #region Yellow Begin
        /// <summary>
        /// Same pattern as Green: 17 entries, and a new list on every access.
        /// </summary>
        private static List<Color> Yellow
        {
            get
            {
                return new List<Color>( new Color[] 
                                            {
                                                Color.FromArgb(255, 255,220),
                                                Color.FromArgb(225, 245,152),
                                                Color.FromArgb(255, 228,174),
                                                Color.FromArgb(239, 225, 94),
                                                Color.FromArgb(225, 237,  0),
                                                Color.FromArgb(248, 186,136),
                                                Color.FromArgb(252, 208, 84),
                                                Color.FromArgb(247, 173, 12),
                                                Color.FromArgb(255, 209,  0),
                                                Color.FromArgb(255, 176,  0),
                                                Color.FromArgb(239, 130,  0),
                                                Color.FromArgb(186,  89, 13),
                                                Color.FromArgb(211, 110, 37),
                                                Color.FromArgb(210, 164,  0),
                                                Color.FromArgb(175, 134,  4),
                                                Color.FromArgb(156,  74, 14),
                                                Color.FromArgb(79,  34, 12)
                                            });
            }
        }
        #endregion Yellow End

        #region Blue Begin
        /// <summary>
        /// Same pattern as Green: 17 entries, and a new list on every access.
        /// </summary>
        private static List<Color> Blue
        {
            get
            {
                return new List<Color>(new Color[] 
                                           {
                                                Color.FromArgb(217, 230, 246),
                                                Color.FromArgb(201, 230, 246),
                                                Color.FromArgb(214, 225, 241),
                                                Color.FromArgb(192, 249, 255),
                                                Color.FromArgb(167, 199, 230),
                                                Color.FromArgb(138, 194, 230),
                                                Color.FromArgb(122, 233, 252),
                                                Color.FromArgb(102, 198, 228),
                                                Color.FromArgb( 87, 147, 201),
                                                Color.FromArgb(162, 212, 249),
                                                Color.FromArgb(153, 172, 212),
                                                Color.FromArgb( 31, 221, 221),
                                                Color.FromArgb(  0, 171, 196),
                                                Color.FromArgb(  0,  96, 169),
                                                Color.FromArgb( 73,  93, 163),
                                                Color.FromArgb(  4, 122, 163),
                                                Color.FromArgb(  0,  68, 122)
                                           });
            }
        }
        #endregion Blue End

        #region Gray Begin
        /// <summary>
        /// Same pattern as Green: 17 entries, and a new list on every access. As the first theme,
        /// Gray is both the initial theme in ColorConfiguration and the fallback in GetColors.
        /// </summary>
        private static List<Color> Gray
        {
            get
            {
                return new List<Color>(new Color[] 
                                           {
                                                Color.FromArgb(255, 255, 255),
                                                Color.FromArgb(242, 242, 242),
                                                Color.FromArgb(230, 230, 230),
                                                Color.FromArgb(217, 217, 217),
                                                Color.FromArgb(204, 204, 204),
                                                Color.FromArgb(191, 191, 191),
                                                Color.FromArgb(179, 179, 179),
                                                Color.FromArgb(166, 166, 166),
                                                Color.FromArgb(153, 153, 153),
                                                Color.FromArgb(140, 140, 140),
                                                Color.FromArgb(128, 128, 128),
                                                Color.FromArgb(115, 115, 115),
                                                Color.FromArgb(102, 102, 102),
                                                Color.FromArgb( 77,  77,  77),
                                                Color.FromArgb( 51,  51,  51),
                                                Color.FromArgb( 26,  26,  26),
                                                Color.FromArgb(  0,  0,   0)
                                           });
            }
        }
        #endregion Gray End

        #endregion Value Color Configuration Items End
    }
}
