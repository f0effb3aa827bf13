using System;
using System.Drawing;
using System.Runtime.InteropServices;
using ColorTranslator = System.Drawing.ColorTranslator;
using FontFamily = System.Drawing.FontFamily;
using FontStyle = System.Drawing.FontStyle;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// Reads fonts from the current Windows visual style through uxtheme, with fallbacks when no
    /// style is active.
    /// </summary>
    internal static class StyleReader
    {
        /// <summary>
        /// Currently set color of "Info" elements:
        /// For example: color of the tooltip background.
        /// </summary>
        private const int TMT_INFOBK = 1625;

        /// <summary>
        /// Defines the FillColor of a shape.  value type: COLOR
        /// </summary>
        private const int TMT_FILLCOLOR = 3802;

        /// <summary>
        /// Defines the unicolored gradient that the part is painted with.  value type: COLOR
        /// </summary>
        private const int TMT_GRADIENTCOLOR1 = 3810;

        /// <summary>
        /// Defines the second color of a bicolored gradient.  value type: COLOR
        /// </summary>
        private const int TMT_GRADIENTCOLOR2 = 3812;

        /// <summary>
        /// Defines the third color of a tricolored gradient.  value type: COLOR
        /// </summary>
        private const int TMT_GRADIENTCOLOR3 = 3813;

        /// <summary>
        /// Defines the fourth color of a quadcolored gradient.  value type: COLOR
        /// </summary>
        private const int TMT_GRADIENTCOLOR4 = 3814;

        /// <summary>
        /// Defines the fifth color of a quintcolored gradient.  value type: COLOR
        /// </summary>
        private const int TMT_GRADIENTCOLOR5 = 3815;

        /// <summary>
        /// Font parameter defining the tooltip font
        /// </summary>
        private const int TMT_FONT = 210;

        private const int TEXT_MAININSTRUCTION = 1;
        private const int TEXT_INSTRUCTION = 2;
        private const int TEXT_BODYTITLE = 3;
        private const int TEXT_BODYTEXT = 4;
        private const int TEXT_SECONDARYTEXT = 5;
        private const int TEXT_HYPERLINKTEXT = 6;
        private const int TEXT_EXPANDED = 7;
        private const int TEXT_LABEL = 8;
        private const int TEXT_CONTROLLABEL = 9;

        /// <summary>
        /// Read a system brush color out from visual style
        /// </summary>
        /// <param name="hTheme">Opened theme data handle</param>
        /// <param name="iColorId">System color name</param>
        /// <returns>HBRUSH opened as brush.</returns>
        [DllImport("uxtheme.dll", EntryPoint = "GetThemeSysColorBrush", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr GetThemeSysColorBrush(IntPtr hTheme, int iColorId);

        /// <summary>
        /// Read a system color out from visual style
        /// </summary>
        /// <param name="hTheme">Opened theme data handle</param>
        /// <param name="iColorId">System color name</param>
        /// <returns>Resulting system color</returns>
        [DllImport("uxtheme.dll", EntryPoint = "GetThemeSysColor", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern COLORREF GetThemeSysColor(IntPtr hTheme, int iColorId);

        /// <summary>
        /// Read a system font out from visual style.
        /// </summary>
        /// <param name="hTheme">Open visual style handle.</param>
        /// <param name="hdc">Open graphics context handle.</param>
        /// <param name="iPartId">Part number to read the system font from.</param>
        /// <param name="iStateId">Part state to read the system font from.</param>
        /// <param name="iPropId">Unused</param>
        /// <param name="pFont">Logical font description</param>
        /// <returns>HRESULT</returns>
        [DllImport("uxtheme", EntryPoint = "GetThemeFont", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int GetThemeFont(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, int iPropId,
            out LOGFONT pFont);

        /// <summary>
        /// Read a certain color from visual style.
        /// </summary>
        /// <param name="hTheme">Opened theme data handle.</param>
        /// <param name="iPartId">Part number to read the color from.</param>
        /// <param name="iStateId">Part state to read the color from.</param>
        /// <param name="iPropId">Color parameter ID to be read.
        /// See <see href="http://msdn.microsoft.com/en-us/library/bb773210.aspx"/> for more information.</param>
        /// <param name="pColor">Pointer to variable to receive color value.</param>
        /// <returns>HRESULT</returns>
        [DllImport("uxtheme.dll", EntryPoint = "GetThemeColor", ExactSpelling = true)]
        private static extern int GetThemeColor(IntPtr hTheme, int iPartId, int iStateId, int iPropId,
            out COLORREF pColor);

        /// <summary>
        /// Open the theme information of a specific control class.
        /// </summary>
        /// <param name="hWnd">Window handle of the control requesting the theme data</param>
        /// <param name="classList">Pipe delimited string of ordered Class values to define the element you want to draw.</param>
        /// <returns>Opened theme data handle or null if visual styles are not applied</returns>
        [DllImport("uxtheme.dll", EntryPoint = "OpenThemeData", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenThemeData(IntPtr hWnd, string classList);

        [DllImport("uxtheme.dll", EntryPoint = "CloseThemeData", ExactSpelling = true)]
        private static extern int CloseThemeData(IntPtr hTheme);

        /// <summary>
        /// Get an object used in a logical painting operation.
        /// </summary>
        /// <param name="hgdiobj">Handle to the graphics object</param>
        /// <param name="cbBuffer">Size of the logical object</param>
        /// <param name="brush">Pointer to brush struct in which to receive result</param>
        /// <returns>Nonzero if successful.</returns>
        [DllImport("gdi32.dll", EntryPoint = "GetObject")]
        private static extern int GetObject(IntPtr hgdiobj, int cbBuffer, out LOGBRUSH brush);

        /// <summary>
        /// Read a font to use for Tooltips.
        /// </summary>
        /// <returns>Tooltip font from visual style if it exists. Caption font as fallback.</returns>
        public static Font GetTooltipFont()
        {
            // Tooltip body text is read from the TEXTSTYLE class body text part.
            return GetThemeFont("TEXTSTYLE", TEXT_BODYTEXT);
        }

        /// <summary>
        /// Read a font to use for Tooltips.
        /// </summary>
        /// <returns>Tooltip title font from visual style if it exists. Bold tooltip font as fallback.</returns>
        public static Font GetTooltipTitleFont()
        {
            // An ArgumentException while building the title font falls back to a bold copy of the
            // body font.
            try
            {
                return GetThemeFont("TEXTSTYLE", TEXT_BODYTITLE);
            }
            catch (ArgumentException)
            {
                return new Font(GetTooltipFont(), FontStyle.Bold);
            }
        }

        /// <summary>
        /// Get a font from the current visual style.
        /// </summary>
        /// <param name="className">Name of the visual style object whose style part should be read.</param>
        /// <param name="partId">Part ID of the style item to read.</param>
        /// <returns>GDI font of item or caption font as fallback.</returns>
        private static Font GetThemeFont(string className, int partId)
        {
            // A zero window handle opens the theme without tying it to a control.
            IntPtr handle = OpenThemeData(IntPtr.Zero, className);
            // A zero handle means no visual style is active, so the caption font is returned
            // instead.
            if (handle == IntPtr.Zero)
            {
                // Fallback: No XP styles are applied.
                return SystemFonts.CaptionFont;
            }

            try
            {
                LOGFONT font;
                // The HRESULT is ignored; on failure the font struct keeps default values and
                // building the font may throw ArgumentException, which the title font caller
                // catches.
                GetThemeFont(handle, IntPtr.Zero, partId, 0, TMT_FONT, out font);

                FontFamily family = new FontFamily(font.lfFaceName);
                // A negative lfHeight denotes character height rather than cell height; both are
                // taken as a pixel size here, so -12 and 12 each give 12 pixels.
                int size = Math.Abs(font.lfHeight);
                FontStyle fontStyle = FontStyle.Regular;
                // Weights above 400, the normal weight, count as bold; 401 already gives bold.
                if (font.lfWeight > 400)
                {
                    fontStyle |= FontStyle.Bold;
                }

                if (font.lfItalic == 1)
                {
                    fontStyle |= FontStyle.Italic;
                }

                if (font.lfUnderline == 1)
                {
                    fontStyle |= FontStyle.Underline;
                }

                if (font.lfStrikeOut == 1)
                {
                    fontStyle |= FontStyle.Strikeout;
                }

                // The size is in pixels, matching the LOGFONT height, not points.
                return new Font(family, size, fontStyle, GraphicsUnit.Pixel);
            }
            finally
            {
                // The theme handle is closed even when font creation throws.
                CloseThemeData(handle);
            }
        }

        // ReSharper disable ClassNeverInstantiated.Local
        private struct COLORREF
        // ReSharper restore ClassNeverInstantiated.Local
        {
            public byte R;
            public byte G;
            public byte B;
        }

        // ReSharper disable ClassNeverInstantiated.Local
        private struct LOGBRUSH
        // ReSharper restore ClassNeverInstantiated.Local
        {
            public uint lbStyle;
            public uint lbColor;
            public int lbHatch;
        }

        // ReSharper disable ClassNeverInstantiated.Local
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct LOGFONT
        // ReSharper restore ClassNeverInstantiated.Local
        {
            public const int LF_FACESIZE = 32;
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            /// <summary>
            /// The face name is marshalled inline as at most 32 characters, including the
            /// terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string lfFaceName;
        }
    }
}
