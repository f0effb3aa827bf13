using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// Stores all pens used for drawing schematics.
    /// </summary>
    public class SchematicDrawingToolboxPens
    {
        /// <summary>
        /// Currently selected vector red pen (active or inactive).
        /// </summary>
        public Pen CurVectorRedPen;

        /// <summary>
        /// Currently selected pen for drawing dashed schematic lines.
        /// </summary>
        public Pen DashedSchematicLinePen;

        /// <summary>
        /// Pen for drawing dashed schematic lines in active state.
        /// </summary>
        public Pen DashedSchematicLinePenActive;

        /// <summary>
        /// Pen for drawing dashed schematic lines in inactive state.
        /// </summary>
        public Pen DashedSchematicLinePenInactive;

        /// <summary>
        /// Pen for drawing <see cref="Condition"/> outlines in highlighted state while being offline.
        /// </summary>
        public Pen RelayBorderPenHighlightedOffline;

        /// <summary>
        /// Pen for drawing <see cref="Condition"/> outlines in highlighted state while being online.
        /// </summary>
        public Pen RelayBorderPenHighlightedOnline;

        /// <summary>
        /// Pen for drawing <see cref="Condition"/> outlines only in offline state.
        /// </summary>
        public Pen RelayBorderPenOffline;

        /// <summary>
        /// Pen for drawing borders of <see cref="Condition"/>s only online state.
        /// </summary>
        public Pen RelayBorderPenOnline;

        /// <summary>
        /// Currently selected pen for drawing schematic lines.
        /// </summary>
        public Pen SchematicLinePen;

        /// <summary>
        /// Pen for drawing schematic lines in active state.
        /// </summary>
        public Pen SchematicLinePenActive;

        /// <summary>
        /// Pen for drawing schematic lines in active state with increased line width.
        /// </summary>
        public Pen SchematicLinePenFat;

        /// <summary>
        /// Pen for drawing schematic lines in inactive state.
        /// </summary>
        public Pen SchematicLinePenInactive;

        /// <summary>
        /// Pen used for drawing most of the vector red colored objects.
        /// </summary>
        public Pen VectorRedPen;

        /// <summary>
        /// Pen used for drawing vector red colored objects in inactive state.
        /// </summary>
        public Pen VectorRedPenInactive;

        #region IDisposable

        /// <summary>
        /// Performs tasks associated with freeing disposing or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only pens made in the constructor are disposed; SchematicLinePen,
            // DashedSchematicLinePen and CurVectorRedPen just point to one of these, so disposing
            // them as well would dispose the same pen twice.
            SchematicLinePenFat.Dispose();

            RelayBorderPenOnline.Dispose();
            RelayBorderPenHighlightedOnline.Dispose();
            RelayBorderPenOffline.Dispose();
            RelayBorderPenHighlightedOffline.Dispose();

            SchematicLinePenActive.Dispose();
            DashedSchematicLinePenActive.Dispose();

            SchematicLinePenInactive.Dispose();
            DashedSchematicLinePenInactive.Dispose();

            VectorRedPen.Dispose();
            VectorRedPenInactive.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Stores all brushes used for drawing schematics.
    /// </summary>
    public class SchematicDrawingToolboxBrushes
    {
        /// <summary>
        /// Brush used for dots placed at wire crossings.
        /// </summary>
        public Brush ConnectionDotBrush;

        /// <summary>
        /// Currently selected vector red brush (active or inactive).
        /// </summary>
        public Brush CurVectorRedBrush;

        /// <summary>
        /// Brush used for filling all text output in schematics.
        /// </summary>
        public Brush FontBrush;

        /// <summary>
        /// Brushes used for filling all text output in schematics (in active mode).
        /// </summary>
        public Brush FontBrushActive;

        /// <summary>
        /// Brushes used for filling all text output in schematics (in inactive mode).
        /// </summary>
        public Brush FontBrushInactive;

        /// <summary>
        /// Brush used to paint <see cref="Condition"/>s such as <see cref="SwitchBox"/> or <see cref="OnOffRelay"/> (in highlight mode while being offline).
        /// </summary>
        public Brush RelayBGBrushHighlightedOffline;

        /// <summary>
        /// Brush used to paint <see cref="Condition"/>s such as <see cref="SwitchBox"/> or <see cref="OnOffRelay"/> (in highlight mode while being online).
        /// </summary>
        public Brush RelayBGBrushHighlightedOnline;

        /// <summary>
        /// Brush used to paint <see cref="Condition"/>s such as <see cref="SwitchBox"/> or <see cref="OnOffRelay"/> (in offline mode).
        /// </summary>
        public Brush RelayBGBrushOffline;

        /// <summary>
        /// Brush used to paint <see cref="Condition"/>s such as <see cref="SwitchBox"/> or <see cref="OnOffRelay"/> (in online mode).
        /// </summary>
        public Brush RelayBGBrushOnline;

        /// <summary>
        /// Brush used to paint vector red colored objects.
        /// </summary>
        public Brush VectorRedBrush;

        /// <summary>
        /// Brush used to paint vector red colored objects in inactive state.
        /// </summary>
        public Brush VectorRedBrushInactive;

        /// <summary>
        /// Brush used to paint white backgrounds.
        /// </summary>
        public Brush WhiteBGBrush;

        /// <summary>
        /// Brush used to paint black backgrounds.
        /// </summary>
        public Brush BlackBGBrush;

        #region IDisposable

        /// <summary>
        /// Performs tasks associated with freeing disposing or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // FontBrush and CurVectorRedBrush are left out because they only point to brushes that
            // are disposed here.
            ConnectionDotBrush.Dispose();

            RelayBGBrushOnline.Dispose();
            RelayBGBrushHighlightedOnline.Dispose();
            RelayBGBrushOffline.Dispose();
            RelayBGBrushHighlightedOffline.Dispose();

            WhiteBGBrush.Dispose();
            BlackBGBrush.Dispose();

            FontBrushActive.Dispose();
            FontBrushInactive.Dispose();

            VectorRedBrush.Dispose();
            VectorRedBrushInactive.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Stores all fonts used for drawing schematics.
    /// </summary>
    public class SchematicDrawingToolboxFonts
    {
        /// <summary>
        /// Font used for labeling objects in schematics.
        /// </summary>
        public Font LabelFont;

        /// <summary>
        /// Font used for large output in schematics.
        /// </summary>
        public Font LargeFont;

        /// <summary>
        /// Font used for showing multi-line text in schematics.
        /// </summary>
        public Font MediumFont;

        #region IDisposable

        /// <summary>
        /// Performs tasks associated with freeing disposing or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            LabelFont.Dispose();
            MediumFont.Dispose();
            LargeFont.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Stores all string formats used for drawing schematics.
    /// </summary>
    public class SchematicDrawingToolboxStringFormats
    {
        /// <summary>
        /// String format used for horizontal centering of text.
        /// </summary>
        public StringFormat AlignCenterH;

        /// <summary>
        /// String format used for horizontal and vertical centering of text.
        /// </summary>
        public StringFormat AlignCenterHV;

        /// <summary>
        /// String format used for vertical centering of text.
        /// </summary>
        public StringFormat AlignCenterV;

        /// <summary>
        /// String format used for left alignment of text.
        /// </summary>
        public StringFormat LabelAlignLeft;

        /// <summary>
        /// String format used for right alignment of text.
        /// </summary>
        public StringFormat LabelAlignRight;

        #region IDisposable

        /// <summary>
        /// Performs tasks associated with freeing disposing or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            AlignCenterH.Dispose();
            AlignCenterV.Dispose();
            AlignCenterHV.Dispose();
            LabelAlignLeft.Dispose();
            LabelAlignRight.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Stores all settings of SchematicDrawingToolbox.
    /// </summary>
    public class SchematicDrawingToolboxSettings
    {
        /// <summary>
        /// Size of connection dot symbol.
        /// </summary>
        public int ConnectionDotSize;

        /// <summary>
        /// Size of connector dot.
        /// </summary>
        public int ConnectorSize;

        /// <summary>
        /// Size of line hop rectangle.
        /// </summary>
        public int LineHopSize;

        /// <summary>
        /// Width of schematic line.
        /// </summary>
        public float SchematicLineWidth;

        /// <summary>
        /// Width of fat schematic line.
        /// </summary>
        public float SchematicLineWidthFat;
    }

    /// <summary>
    /// Stores all flags of SchematicDrawingToolbox.
    /// </summary>
    public class SchematicDrawingToolboxFlags
    {
        /// <summary>
        /// Set TRUE to draw switch box in schematics.
        /// </summary>
        public bool DrawSwitchBoxes;
    }

    /// <summary>
    /// Pen references, Brush references, string formats (for text alignment).
    /// </summary>
    public sealed class SchematicDrawingToolbox : SingletonBase<SchematicDrawingToolbox>
    {
        /// <summary>
        /// Stores all brushes used for drawing schematics.
        /// </summary>
        public SchematicDrawingToolboxBrushes Brushes;

        /// <summary>
        /// Stores all flags of SchematicDrawingToolbox.
        /// </summary>
        public SchematicDrawingToolboxFlags Flags;

        /// <summary>
        /// Stores all fonts used for drawing schematics.
        /// </summary>
        public SchematicDrawingToolboxFonts Fonts;

        /// <summary>
        /// Stores all pens used for drawing schematics.
        /// </summary>
        public SchematicDrawingToolboxPens Pens;

        /// <summary>
        /// Stores all settings of SchematicDrawingToolbox.
        /// </summary>
        public SchematicDrawingToolboxSettings Settings;

        /// <summary>
        /// Stores all string formats used for drawing schematics.
        /// </summary>
        public SchematicDrawingToolboxStringFormats StringFormats;

        /// <summary>
        /// Sets a value indicating whether to use fat pen or not.
        /// </summary>
        public bool UseFatPen
        {
            // This changes the width of whichever pen is selected at the time, which is the shared
            // active or inactive pen, so the width stays the same after a switch of state until it
            // is set again.
            set => Pens.SchematicLinePen.Width = value ? Settings.SchematicLineWidthFat : Settings.SchematicLineWidth;
        }

        /// <summary>
        /// Settings have to be filled before the pens, because each pen takes its width from them
        /// when it is made.
        /// </summary>
        private SchematicDrawingToolbox()
        {
            Flags = new SchematicDrawingToolboxFlags
            {
                DrawSwitchBoxes = true
            };

            Settings = new SchematicDrawingToolboxSettings()
            {
                SchematicLineWidth = 1,
                SchematicLineWidthFat = 3
            };

            // With a fat width of 3 this gives a connection dot 6 units across.
            Settings.ConnectionDotSize = (int)Settings.SchematicLineWidthFat * 2;
            Settings.ConnectorSize = 14;
            Settings.LineHopSize = 20;

            Pens = new SchematicDrawingToolboxPens();
            Pens.SchematicLinePenActive = new Pen(Color.Black, Settings.SchematicLineWidth);
            Pens.DashedSchematicLinePenActive = new Pen(Color.Black, Settings.SchematicLineWidth)
            {
                DashPattern = new[] { 2f, 2f }
            };
            Pens.SchematicLinePenInactive = new Pen(Color.DarkGray, Settings.SchematicLineWidth);
            Pens.DashedSchematicLinePenInactive = new Pen(Color.DarkGray, Settings.SchematicLineWidth)
            {
                DashPattern = new[] { 2f, 2f }
            };
            // Active pens and brushes are selected to begin with; SelectActivePens and
            // SelectInactivePens change only these references, so the objects behind them are made
            // only once.
            Pens.SchematicLinePen = Pens.SchematicLinePenActive;
            Pens.SchematicLinePenFat = new Pen(Color.Black, Settings.SchematicLineWidthFat);
            Pens.DashedSchematicLinePen = Pens.DashedSchematicLinePenActive;
            Pens.RelayBorderPenOnline = new Pen(ColorPalette.InteractiveObjectBorderOnline, Settings.SchematicLineWidth);
            Pens.RelayBorderPenHighlightedOnline = new Pen(ColorPalette.InteractiveObjectBorderHighlightedOnline, Settings.SchematicLineWidth);
            Pens.RelayBorderPenOffline = new Pen(ColorPalette.InteractiveObjectBorderOffline, Settings.SchematicLineWidth);
            Pens.RelayBorderPenHighlightedOffline = new Pen(ColorPalette.InteractiveObjectBorderHighlightedOffline, Settings.SchematicLineWidth);
            Pens.VectorRedPen = new Pen(ColorPalette.VectorRed, Settings.SchematicLineWidth);
            Pens.VectorRedPenInactive = new Pen(ColorPalette.VectorRedInactive, Settings.SchematicLineWidth);
            Pens.CurVectorRedPen = Pens.VectorRedPen;

            Brushes = new SchematicDrawingToolboxBrushes();
            Brushes.ConnectionDotBrush = new SolidBrush(Color.Black);
            Brushes.RelayBGBrushOnline = new SolidBrush(ColorPalette.InteractiveObjectBackgroundOnline);
            Brushes.RelayBGBrushHighlightedOnline = new SolidBrush(ColorPalette.InteractiveObjectBackgroundHighlightedOnline);
            Brushes.RelayBGBrushOffline = new SolidBrush(ColorPalette.InteractiveObjectBackgroundOffline);
            Brushes.RelayBGBrushHighlightedOffline = new SolidBrush(ColorPalette.InteractiveObjectBackgroundHighlightedOffline);
            Brushes.WhiteBGBrush = new SolidBrush(Color.White);
            Brushes.BlackBGBrush = new SolidBrush(Color.Black);
            Brushes.FontBrushActive = new SolidBrush(Color.Black);
            Brushes.FontBrushInactive = new SolidBrush(Color.DarkGray);
            Brushes.FontBrush = Brushes.FontBrushActive;
            Brushes.VectorRedBrush = new SolidBrush(ColorPalette.VectorRed);
            Brushes.VectorRedBrushInactive = new SolidBrush(ColorPalette.VectorRedInactive);
            Brushes.CurVectorRedBrush = Brushes.VectorRedBrush;

            // Sizes are given in pixels, so the text does not change size with the screen DPI
            // setting.
            Fonts = new SchematicDrawingToolboxFonts
            {
                LabelFont = new Font(FontFamily.GenericSansSerif, 12, GraphicsUnit.Pixel),
                MediumFont = new Font(FontFamily.GenericSansSerif, 20, GraphicsUnit.Pixel),
                LargeFont = new Font(FontFamily.GenericSansSerif, 24, GraphicsUnit.Pixel)
            };

            StringFormats = new SchematicDrawingToolboxStringFormats();
            StringFormats.AlignCenterH = new StringFormat
            {
                Alignment = StringAlignment.Center
            };
            StringFormats.AlignCenterV = new StringFormat
            {
                LineAlignment = StringAlignment.Center
            };
            StringFormats.AlignCenterHV = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            StringFormats.LabelAlignLeft = new StringFormat
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };
            StringFormats.LabelAlignRight = new StringFormat
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center
            };
        }

        #region IDisposable

        /// <summary>
        /// Performs tasks associated with freeing disposing or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Pens.Dispose();
            Brushes.Dispose();
            Fonts.Dispose();
            StringFormats.Dispose();
        }

        #endregion

        /// <summary>
        /// Draws a connection dot.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="x">Horizontal (center) coordinate.</param>
        /// <param name="y">Vertical (center) coordinate.</param>
        public void DrawConnectionDot(IGraphics g, int x, int y)
        {
            // The dot is filled with the font brush, so it turns grey together with text in the
            // inactive state, and ConnectionDotBrush is not used here. The integer halving pulls
            // odd sizes toward the top left: with a size of 6 the dot at (285, 271) covers 282 to
            // 288.
            g.FillEllipse(
                Brushes.FontBrush,
                new Rectangle(
                    x - (Settings.ConnectionDotSize / 2),
                    y - (Settings.ConnectionDotSize / 2),
                    Settings.ConnectionDotSize,
                    Settings.ConnectionDotSize));
        }

        /// <summary>
        /// Draw fat line with specified coordinates.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="x1">First horizontal coordinate.</param>
        /// <param name="y1">First vertical coordinate.</param>
        /// <param name="x2">Second horizontal coordinate.</param>
        /// <param name="y2">Second vertical coordinate.</param>
        public void DrawFatLine(IGraphics g, int x1, int y1, int x2, int y2)
        {
            // This draws with the dedicated fat pen, so the line is thick whether or not
            // UseFatPen has been set.
            g.DrawLine(Pens.SchematicLinePenFat, x1, y1, x2, y2);
        }

        /// <summary>
        /// Draw line with specified coordinates.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="x1">First horizontal coordinate.</param>
        /// <param name="y1">First vertical coordinate.</param>
        /// <param name="x2">Second horizontal coordinate.</param>
        /// <param name="y2">Second vertical coordinate.</param>
        public void DrawLine(IGraphics g, int x1, int y1, int x2, int y2)
        {
            g.DrawLine(Pens.SchematicLinePen, x1, y1, x2, y2);
        }

        /// <summary>
        /// Draws a line hop.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="x">Horizontal coordinate (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="y">Vertical coordinate (in <see cref="GraphicsUnit"/>).</param>
        public void DrawLineHop(IGraphics g, int x, int y)
        {
            // With a hop size of 20, the square at (285, 322) covers 275 to 295 and 312 to 332,
            // which hides the horizontal wire where it crosses.
            g.FillRectangle(
                Brushes.WhiteBGBrush,
                (float)(x - (Settings.LineHopSize / 2)),
                (float)(y - (Settings.LineHopSize / 2)),
                (float)Settings.LineHopSize,
                (float)Settings.LineHopSize);

            // The vertical wire is drawn again through the cleared square so that it stays whole.
            g.DrawLine(Pens.SchematicLinePen, x, y - (Settings.LineHopSize / 2), x, y + (Settings.LineHopSize / 2));

            // The arc rises 6 units above the crossing (20 / 3 with integer division) and spans
            // the full 20 units of the square.
            var points = new[]
            {
                new Point(x - (Settings.LineHopSize / 2), y),

                new Point(x, y - (Settings.LineHopSize / 3)),

                new Point(x + (Settings.LineHopSize / 2), y)
            };
            g.DrawCurve(Pens.SchematicLinePen, points);
        }

        /// <summary>
        /// Draws a rectangle.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="x">Horizontal (top left) coordinate.</param>
        /// <param name="y">Vertical (top left) coordinate.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        public void DrawRect(IGraphics g, int x, int y, int width, int height)
        {
            g.DrawRectangle(Pens.SchematicLinePen, x, y, width, height);
        }

        /// <summary>
        /// Draws a red arrow.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="x">Horizontal coordinate (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="y">Vertical coordinate (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="length">Length of the arrow line (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="caption">Caption to print next to the symbol.</param>
        public void DrawRedArrow(IGraphics g, int x, int y, int length, string caption)
        {
            // The line is centred on y; the head is 8 units wide and runs from 6 units above to 6
            // units below the lower end of the line.
            g.DrawLine(Pens.CurVectorRedPen, x, y - (length / 2), x, y + (length / 2));

            var points = new[]
            {
                new Point(x - 4, y + (length / 2) - 6),

                new Point(x + 4, y + (length / 2) - 6),

                new Point(x, y + (length / 2) + 6)
            };
            g.FillPolygon(Brushes.CurVectorRedBrush, points);

            // The "V" and the caption are drawn to the right of the arrow, with no string format,
            // so x and y mark their top left corners.
            g.DrawString("V", Fonts.MediumFont, Brushes.CurVectorRedBrush, x + 10, y);
            g.DrawString(caption, Fonts.LabelFont, Brushes.CurVectorRedBrush, x + 25, y + 12);
        }

        /// <summary>
        /// Draws text in the default schematic style.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="text">Text to draw.</param>
        /// <param name="x">Horizontal coordinate (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="y">Vertical coordinate (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="center">Horizontally centers the text</param>
        public void DrawText(IGraphics g, string text, int x, int y, bool center = true)
        {
            // When centred, x marks the middle of the text and y its top; when not, x and y mark
            // the top left corner.
            if (center)
            {
                g.DrawString(text, Fonts.MediumFont, Brushes.FontBrush, x, y, StringFormats.AlignCenterH);
                return;
            }

            g.DrawString(text, Fonts.MediumFont, Brushes.FontBrush, x, y);
        }

        /// <summary>
        /// Draws a rectangular white text box.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="text">Text to draw.</param>
        /// <param name="x">Horizontal coordinate of the center (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="y">Vertical coordinate of the center (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="width">Width of the box.</param>
        public void DrawTextBox(IGraphics g, string text, int x, int y, int width = 180)
        {
            // The box is always 66 units high and centred on (x, y); the text is centred 5 units
            // to the left of the middle of the box.
            g.FillRectangle(Brushes.WhiteBGBrush, x - (width / 2), y - 33, width, 66);
            g.DrawRectangle(Pens.SchematicLinePen, x - (width / 2), y - 33, width, 66);
            g.DrawString(text, Fonts.MediumFont, Brushes.FontBrush, x - 5, y, StringFormats.AlignCenterHV);
        }

        /// <summary>
        /// Draws vertical text in the default schematic style.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        /// <param name="text">Text to draw.</param>
        /// <param name="x">Horizontal coordinate (in <see cref="GraphicsUnit"/>).</param>
        /// <param name="y">Vertical coordinate (in <see cref="GraphicsUnit"/>).</param>
        public void DrawTextV(IGraphics g, string text, int x, int y)
        {
            // A new format is made on every call, and unlike the shared formats it is not disposed
            // here.
            var sf = new StringFormat(StringFormatFlags.DirectionVertical)
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center
            };
            g.DrawString(text, Fonts.MediumFont, Brushes.FontBrush, x, y, sf);
        }

        /// <summary>
        /// Set all pens to active state (as-is).
        /// </summary>
        public void SelectActivePens()
        {
            // Fonts and the relay pens and brushes have no inactive version and stay the same.
            Pens.SchematicLinePen = Pens.SchematicLinePenActive;
            Pens.DashedSchematicLinePen = Pens.DashedSchematicLinePenActive;
            Pens.CurVectorRedPen = Pens.VectorRedPen;
            Brushes.CurVectorRedBrush = Brushes.VectorRedBrush;
            Brushes.FontBrush = Brushes.FontBrushActive;
        }

        /// <summary>
        /// Set all pens to inactive state (grey colored).
        /// </summary>
        public void SelectInactivePens()
        {
            Pens.SchematicLinePen = Pens.SchematicLinePenInactive;
            Pens.DashedSchematicLinePen = Pens.DashedSchematicLinePenInactive;
            Pens.CurVectorRedPen = Pens.VectorRedPenInactive;
            Brushes.CurVectorRedBrush = Brushes.VectorRedBrushInactive;
            Brushes.FontBrush = Brushes.FontBrushInactive;
        }
    }
}
