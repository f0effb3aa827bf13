/*
 * Builds one shared set of drawing resources for the physical view (size settings, pens, brushes,
 * fonts and string formats) and offers two small helpers that draw an LED and front-panel text
 * with them. The private constructor creates Settings first, because the border and line pens read
 * their width from SchematicLineWidth. The other groups are then created in turn. Dispose calls
 * the Dispose method of the pens, brushes, fonts and string-format containers, after which those
 * shared objects must not be used. DrawLED creates and frees its own brush on each call, while
 * DrawText only reads the shared fonts, brush and formats.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
	/// <summary>
	/// Container for fonts. Contains dispose method to free font resources.
	/// </summary>
	public class PhysViewDrawingToolboxFonts
	{
		/// <summary>
		/// Each font field is filled by the toolbox constructor with a sans-serif font sized in
		/// pixels rather than points, so text keeps the same pixel height whatever the display
		/// resolution; this one is 8 px.
		/// </summary>
		public System.Drawing.Font ConnectorFont;

		public System.Drawing.Font FrontFont;

		public System.Drawing.Font FrontFontFat;

		public System.Drawing.Font HugeFont;

		public System.Drawing.Font LabelFont;

		public System.Drawing.Font LargeFont;

		public System.Drawing.Font MediumFont;

		public System.Drawing.Font ModuleTitleFont;

		/// <summary>
		/// Dispose all the fonts.
		/// </summary>
		public void Dispose()
		{
			// Every one of the eight fonts must be set before this runs, since a null field throws
			// NullReferenceException and stops the remaining fonts from being released; the fields
			// still reference the disposed fonts afterwards.
			LabelFont.Dispose();
			ConnectorFont.Dispose();
			MediumFont.Dispose();
			HugeFont.Dispose();
			ModuleTitleFont.Dispose();
			LargeFont.Dispose();
			FrontFont.Dispose();
			FrontFontFat.Dispose();
		}
	}

	/// <summary>
	/// Container for string formats. Contains dispose method to free string format resources.
	/// </summary>
	public class PhysViewDrawingToolboxStringFormats
	{
		/// <summary>
		/// Alignment Center centers text horizontally around the drawing point, while the line
		/// alignment stays at the top.
		/// </summary>
		public System.Drawing.StringFormat AlignCenterH;

		public System.Drawing.StringFormat AlignCenterHV;

		public System.Drawing.StringFormat AlignCenterV;

		public System.Drawing.StringFormat AlignRightH;

		/// <summary>
		/// Combines centering on both axes with the vertical-direction flag, so the text runs top
		/// to bottom and is centered on the point.
		/// </summary>
		public System.Drawing.StringFormat AlignVertical;

		/// <summary>
		/// Dispose all the string formats.
		/// </summary>
		public void Dispose()
		{
			// All five formats must be non-null here; the formats do not depend on each other, so
			// the disposal order does not matter.
			AlignCenterH.Dispose();
			AlignCenterV.Dispose();
			AlignCenterHV.Dispose();
			AlignVertical.Dispose();
			AlignRightH.Dispose();
		}
	}

	/// <summary>
	/// Container for settings. Contains settings like sizes of connectors.
	/// </summary>
	public class PhysViewDrawingToolboxSettings
	{
		/// <summary>
		/// The toolbox constructor sets this to 20 and the probe size to 10.
		/// </summary>
		public int PhysConnectorSize;

		public int PhysProbeConnectorSize;

		/// <summary>
		/// Set to 1.0 by the toolbox constructor and used as the width of the default line,
		/// connector border and module border pens.
		/// </summary>
		public float SchematicLineWidth;
	}

    public sealed class PhysViewDrawingToolbox : SingletonBase<PhysViewDrawingToolbox>
    {
	    public PhysViewDrawingToolboxBrushes Brushes;

	    public PhysViewDrawingToolboxFonts Fonts;

	    public PhysViewDrawingToolboxPens Pens;

	    public PhysViewDrawingToolboxSettings Settings;

	    public PhysViewDrawingToolboxStringFormats StringFormats;

		/// <summary>
		/// Settings must come before Pens because three pens read SchematicLineWidth; VectorPen
		/// gets no width and so uses the Pen default of 1.
		/// </summary>
		private PhysViewDrawingToolbox()
		{
			// Settings:
		    this.Settings = new PhysViewDrawingToolboxSettings
		    {
			    SchematicLineWidth = 1.0f,
			    PhysConnectorSize = 20,
			    PhysProbeConnectorSize = 10
		    };

			// Pens:
		    this.Pens = new PhysViewDrawingToolboxPens
		    {
			    DefaultLinePen = new System.Drawing.Pen(System.Drawing.Color.Black, this.Settings.SchematicLineWidth),
			    ConnectorBorderPen =
				    new System.Drawing.Pen(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.PhysConnectorBorder,
					    this.Settings.SchematicLineWidth),
			    ModuleBorderPen =
				    new System.Drawing.Pen(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.PhysModuleBorder,
					    this.Settings.SchematicLineWidth),
			    VectorPen = new System.Drawing.Pen(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.VectorRed)
		    };

			// Brushes:
		    this.Brushes = new PhysViewDrawingToolboxBrushes
		    {
			    ConnectorBGBrush =
				    new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.PhysConnectorBackground),
			    ConnectorBGBrushDisabled =
				    new System.Drawing.SolidBrush(
					    ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.PhysConnectorBackgroundDisabled),
			    ModuleBGBrush =
				    new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.ModuleBackground),
			    WhiteBGBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White),
			    BlackBGBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
			    TitleFontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White),
			    VectorRedBrush = new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.VectorRed),
			    IBBBlueBrush = new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.IBBBlue),
			    CustomModuleBrush =
				    new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.CustomModule),
			    ConnectorCaptionBrush = System.Drawing.Brushes.Black,
			    FrontPanelWhite =
				    new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.FrontPanelWhite),
			    FrontPanelChannel =
				    new System.Drawing.SolidBrush(ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.FrontPanelChannel),
			    FrontPanelChannelSelected =
				    new System.Drawing.SolidBrush(
					    ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.FrontPanelChannelSelected)
		    };

			// Fonts:
		    this.Fonts = new PhysViewDrawingToolboxFonts
		    {
			    LabelFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 13.0f, System.Drawing.GraphicsUnit.Pixel),
			    MediumFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 16.0f, System.Drawing.GraphicsUnit.Pixel),
			    LargeFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 20.0f, System.Drawing.GraphicsUnit.Pixel),
			    HugeFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 28.0f, System.Drawing.GraphicsUnit.Pixel),
			    ModuleTitleFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 20.0f, System.Drawing.GraphicsUnit.Pixel),
			    ConnectorFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.GraphicsUnit.Pixel),
			    FrontFont =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0f, System.Drawing.GraphicsUnit.Pixel),
			    FrontFontFat =
				    new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0f, System.Drawing.FontStyle.Bold,
					    System.Drawing.GraphicsUnit.Pixel)
		    };

			// String Formats:
		    this.StringFormats = new PhysViewDrawingToolboxStringFormats
		    {
			    AlignCenterH = new System.Drawing.StringFormat {Alignment = System.Drawing.StringAlignment.Center},
			    AlignCenterV = new System.Drawing.StringFormat {LineAlignment = System.Drawing.StringAlignment.Center},
			    AlignCenterHV = new System.Drawing.StringFormat
			    {
				    Alignment = System.Drawing.StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center
			    },
			    AlignVertical = new System.Drawing.StringFormat
			    {
				    Alignment = System.Drawing.StringAlignment.Center,
				    LineAlignment = System.Drawing.StringAlignment.Center,
				    FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical
			    },
			    AlignRightH = new System.Drawing.StringFormat
			    {
				    Alignment = System.Drawing.StringAlignment.Far
			    }
		    };
		}

	    /// <summary>
	    /// Dispose all resources.
	    /// </summary>
	    public void Dispose()
	    {
		    // Settings is not disposed because it holds only numbers and owns no drawing
		    // resources.
		    this.Pens.Dispose();
		    this.Brushes.Dispose();
		    this.Fonts.Dispose();
		    this.StringFormats.Dispose();
	    }

        /// <summary>
        /// Draws a small LED for a specific position.
        /// </summary>
        /// <param name="g">The graphics object to draw on.</param>
        /// <param name="x">The x position.</param>
        /// <param name="y">The y position.</param>
        /// <param name="color">The LED color.</param>
        public void DrawLED(ZenraRo.VTSystem.ManualGUI.Sources.Interfaces.IGraphics g,
				int x, int y, LEDColors color)
        {
			// White is the fallback for any LEDColors value that none of the branches below
			// matches.
			var ledColor = System.Drawing.Color.White;

			if (color == LEDColors.Blue)
				ledColor = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.LEDBlue;
			else if (color == LEDColors.Red)
				ledColor = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.LEDRed;
			else if (color == LEDColors.Green)
				ledColor = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.LEDGreen;
			else if (color == LEDColors.Orange)
				ledColor = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.LEDOrange;
			else if (color == LEDColors.Yellow)
				ledColor = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.ColorPalette.LEDYellow;

            // A new brush is made on each call because the fill color changes with the LED color;
            // the finally block releases it even if drawing throws.
            var brush = new System.Drawing.SolidBrush(ledColor);
            try
            {
                // The 10 by 10 square is centered on the given point, so the LED is a circle 10 px
                // across; for x = 100 and y = 40 the square starts at (95, 35) and ends at (105,
                // 45).
                var r = new System.Drawing.Rectangle(x - 5, y - 5, 10, 10);
                g.FillEllipse(brush, r);
                // The outline uses the framework's shared black pen, so nothing has to be freed
                // for it.
                g.DrawEllipse(System.Drawing.Pens.Black, r);
            }
            finally
            {
                brush.Dispose();
            }
		}

		/// <summary>
		/// Draws a text in the front panel custom style for a specific position.
		/// </summary>
		/// <param name="g">The graphics object to draw on.</param>
		/// <param name="text">The text that should be drawn.</param>
		/// <param name="x">The x position.</param>
		/// <param name="y">The y position.</param>
		/// <param name="center">If true the point given by the position will be at the text center.</param>
		/// <param name="fat">True for bold text.</param>
		public void DrawText(ZenraRo.VTSystem.ManualGUI.Sources.Interfaces.IGraphics g,
				string text, int x, int y, bool center = true, bool fat = false)
		{
			// Standard font for the front panel:
			System.Drawing.Font fnt = Fonts.FrontFont;
			
			// The bold variant has the same 9 px size, so switching to it does not change the line
			// height.
			if (fat)
				fnt = Fonts.FrontFontFat;
			
			// AlignCenterH centers only horizontally: x becomes the middle of the text while y
			// stays its top edge; without centering, (x, y) is the text's top-left corner.
			if (center)
				g.DrawString(text, fnt, Brushes.BlackBGBrush, x, y, StringFormats.AlignCenterH);
			else
				g.DrawString(text, fnt, Brushes.BlackBGBrush, x, y);
		}
    }
}
