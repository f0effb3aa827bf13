/*
 * Renders the canvas into one WriteableBitmap shown by a single Image child, instead of adding a
 * control per shape. A drawing pass must run BeginDrawing, then the draw calls, then EndDrawing.
 * BeginDrawing opens the bitmap context, caches its width, height and pixel pointer, and clears or
 * fills the background. World coordinates go through TranslateX and TranslateY, which apply the
 * section offset and zoom. The Bmp* routines clip to the cached size, write ARGB ints through the
 * pointer, and copy one finished row into the rows below with BlockCopy. A screen-rect change
 * replaces the bitmap with a new one of the new size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JaldaNex.StateMonitor.Rendering.WPF
{
    /// <summary>
    /// An implementation of IBackgroundCanvas that draws the content directly into a WriteableBitmap.
    /// Creating this Bitmap also creates an Image control that is added to the parents children.
    /// This canvas is optimized for drawing, not for user interactions. 
    /// Moving the window causes the complete bitmap to be redrawn. 
    /// Childs are not added to the parent.
    /// Overcomes the negative performance impact caused by a large number of individual shape controls in the visual tree.
    /// </summary>
    class BackgroundCanvasWithWritableBitmap : WPFCanvasBase, IBackgroundCanvas
    {
        /// <summary>
        /// Bytes per pixel, used to turn pixel indices into the byte offsets and lengths that
        /// BitmapContext.BlockCopy expects.
        /// </summary>
        private const int cSizeOfArgb = 4;
        /// <summary>
        /// Length in pixels of each dash and of each gap in dashed lines, giving five on and five
        /// off.
        /// </summary>
        private const int cDashWidthPx = 5; 
        #region filling
        /// <summary>
        /// Default colors are kept as ARGB ints so the pixel loops can store them without
        /// converting on every pixel.
        /// </summary>
        private int defaultLineColorARGB;
        private int defaultBorderColorARGB;
        private int defaultFillColorARGB;
        private int defaultPointColorARGB;
        #endregion

        #region background
        /// <summary>
        /// Specifies the Background color of the screen.
        /// Default value is Color.Transparent.
        /// </summary>
        public System.Drawing.Color BackgroundColor { internal get; set; }
        #endregion

        /// <summary>
        /// The WriteableBitmap used for drawing.
        /// </summary>
        private WriteableBitmap writeableBitmap;
        /// <summary>
        /// The Image control used for display.
        /// </summary>
        private Image image;
        /// <summary>
        /// The context used for drawing on th bitmap.
        /// </summary>
        private BitmapContext bitmapContext;
        /// <summary>
        /// Flag whether the bitmap context is open or not.
        /// </summary>
        private bool bitmapContextOpen;
        /// <summary>
        /// State values for performance optimization.
        /// </summary>
        private int bitmapContext_w, bitmapContext_h;
        /// <summary>
        /// Cached pixel pointer of the open context, indexed as y * bitmapContext_w + x; it is
        /// valid only between BeginDrawing and EndDrawing.
        /// </summary>
        private unsafe int* bitmapContext_pixels;

        #region IDrawingCanvas Members - Defaults

        /// <summary>
        /// The defaults can only be set; each setter converts the color to ARGB once.
        /// </summary>
        public override System.Drawing.Color DefaultLineColor
        {
            set { defaultLineColorARGB = value.ToArgb(); }
        }
        public override System.Drawing.Color DefaultBorderColor
        {
            set { defaultBorderColorARGB = value.ToArgb(); }
        }
        public override System.Drawing.Color DefaultFillColor
        {
            set { defaultFillColorARGB = value.ToArgb(); }
        }
        public override System.Drawing.Color DefaultPointColor
        {
            set { defaultPointColorARGB = value.ToArgb(); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of the canvas and initializes the bitmap.
        /// </summary>
        public BackgroundCanvasWithWritableBitmap(WorldSectionImpl worldSection)
            : base(worldSection)
        {
            // Set default values
            BackgroundColor = System.Drawing.Color.Transparent;

            // The Image must exist before InitBitmapAndScreen, which assigns the bitmap to
            // image.Source.
            CreateImage();

            InitBitmapAndScreen();

            // Subscribed last, so a resize rebuilds the bitmap through the same
            // InitBitmapAndScreen path used here.
            worldSection.ScreenRectChanged += OnScreenRectChanged;
        }
        #endregion

        #region initialization
        private void InitBitmapAndScreen()
        {
            // The bitmap is exactly screen-sized, so one bitmap pixel maps to one screen pixel.
            writeableBitmap = BitmapFactory.New(worldSection.ScreenWidth, worldSection.ScreenHeight);
            image.Source = writeableBitmap;

            // sets the scaling of the bitmap without interpolation (by nearest neighbor scaling)
            // otherwise the pixels being show would be smoothed.
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
            RenderOptions.SetEdgeMode(image, EdgeMode.Aliased);
            // Places the image at the screen offset inside the parent canvas.
            Canvas.SetLeft(image, worldSection.screenOffset.x);
            Canvas.SetTop(image, worldSection.screenOffset.y);
            // The negative z-index keeps the bitmap behind the parent's other children.
            Panel.SetZIndex(image, -100);
            // Stretch.None together with top-left alignment shows the bitmap at its own pixel size
            // without scaling.
            image.Stretch = Stretch.None;
            image.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            image.VerticalAlignment = System.Windows.VerticalAlignment.Top;
        }
        #endregion

        /// <summary>
        /// Creates a fresh image and adds it to the Children collection of the WPFCanvasBase.
        /// </summary>
        private void CreateImage()
        {
            // Takes any previous Image out of Children before making a new one, so the collection
            // never holds two of them.
            if (image != null)
            {
                Children.Remove(image);
                image = null;
            }
            image = new Image();
            Children.Add(image);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event holds a delegate to this canvas, so removing the handler stops the
                // world section from keeping the canvas alive and from calling it.
                worldSection.ScreenRectChanged -= OnScreenRectChanged;                
            }
        }

        /// <summary>
        /// Overrides VisualChildrenCount in WPFCanvasBase.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // The visual tree sees only the single Image, which holds everything drawn.
                return 1;
            }
        }

        /// <summary>
        /// Overrides GetVisualChild in WPFCanvasBase.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index > 1)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            return image;
        }

        /// <summary>
        /// Called if the screen-rect changed.
        /// </summary>
        protected void OnScreenRectChanged(object sender, EventArgs e)
        {
            // Builds a new bitmap for the new screen size and repositions the image. The cached
            // size and pointer are refreshed only by the next BeginDrawing.
            InitBitmapAndScreen();
        }

        #region IBackgroundCanvas members
        /// <summary>
        /// Opens the bitmap context and fills the background with BackgroundColor.
        /// </summary>
        public unsafe void BeginDrawing()
        {
            // Taking the context gives direct access to the pixel buffer until EndDrawing disposes
            // it.
            bitmapContext = writeableBitmap.GetBitmapContext();
            bitmapContextOpen = true;
            // Size and pointer are copied into fields so the pixel loops read plain fields instead
            // of context properties.
            bitmapContext_w = bitmapContext.Width;
            bitmapContext_h = bitmapContext.Height;
            bitmapContext_pixels = bitmapContext.Pixels;
            System.Drawing.Color bgc = BackgroundColor;
            // System.Drawing.Color equality also compares the known-color identity. A fully
            // transparent color built with FromArgb is therefore not equal to Color.Transparent
            // and takes the fill path.
            if (bgc != System.Drawing.Color.Transparent)
            {
                // The fill routines use inclusive corners, so the last column and row are width -
                // 1 and height - 1.
                BmpFillRectangleOpt(0, 0, (bitmapContext_w - 1), (bitmapContext_h - 1), bgc.ToArgb());
            }
            else
            {
                // Clears every pixel of the bitmap instead of filling them with the background
                // color.
                writeableBitmap.Clear();
            }
        }

        /// <summary>
        /// Closes the bitmap context.
        /// </summary>
        public void EndDrawing()
        {
            // Releases the context taken in BeginDrawing. After this the cached pixel pointer must
            // not be written.
            bitmapContext.Dispose();
            bitmapContextOpen = false;
        }

        protected override bool IsDrawingAllowed()
        {
            // True only between BeginDrawing and EndDrawing, while the pixel pointer is valid.
            return bitmapContextOpen;
        }

        protected override int TranslateX(long coord)
        {
            // The result is cut toward zero by the int cast. For example, coord 1000,
            // worldOffset.x 400 and zoomFactorX 0.25 give 150.
            return (int) ((coord - worldSection.worldOffset.x) * worldSection.zoomFactorX);
        }

        /// <summary>
        /// For example, coord 200, zoomFactorY 0.5 and worldOffset.y 30 give 85.
        /// </summary>
        protected override int TranslateY(long coord)
        {
            return (int) ((coord - worldSection.worldOffset.y) * worldSection.zoomFactorY);
        }
        #endregion

        #region Drawing methods

        #region IDrawingCanvas - ZeroLines

        protected override void DrawRectangleWithBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor, System.Drawing.Color lineColor)
        {
            DrawRectangleWithBorderARGB(r, backColor.ToArgb(), lineColor.ToArgb());
        }

        protected override void DrawRectangleWithBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor)
        {
            // Without an explicit line color, the border uses the default line color.
            DrawRectangleWithBorderARGB(r, backColor.ToArgb(), defaultLineColorARGB);
        }

        protected override void DrawRectangleWithoutBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor)
        {
            DrawRectangleWithoutBorderARGB(r, backColor.ToArgb());
        }

        protected override void DrawRectangleWithoutBorderInternal(IDrawableItem owner, Rectangle<int> r, bool isPoint)
        {
            // Points and ordinary fills use different default colors.
            if (!isPoint)
            {
                DrawRectangleWithoutBorderARGB(r, defaultFillColorARGB);
            }
            else
            {
                DrawRectangleWithoutBorderARGB(r, defaultPointColorARGB);
            }
        }

        /// <summary>
        /// Chooses a drawing routine by pixel width. Wider rectangles get a border plus fill, and
        /// narrower ones use cheaper shapes because there is no room for an interior.
        /// </summary>
        private void DrawRectangleWithBorderARGB(Rectangle<int> r, int backColor, int lineColor)
        {
            int left = r.location.x;
            int top = r.location.y;
            // Right and bottom are inclusive pixel positions, so a width of 3 covers four columns,
            // left through left + 3.
            int right = left + r.width;
            int bottom = top + r.height;
            if (r.width > 2)
            {
                // Width above 2 leaves at least two interior columns, so the border-and-fill
                // routine is used.
                BmpTurboRectangle(left, top, right, bottom, lineColor, backColor);
            }
            else if (r.width == 2)
            {
                // Width 2 gives three columns: an outline with a single interior column.
                BmpDrawRectangle(left, top, right, bottom, lineColor);
                // Fills the interior column from top + 1 down to bottom - 2 with the back color.
                BmpDrawVerticalLine(left + 1, top + 1, bottom - 2, backColor, LineStyle.Solid);
            }
            else if (r.width == 1)
            {
                // Width 1 has no interior, so both columns are filled with the line color down to
                // bottom - 1.
                BmpFillRectangleOpt(left, top, right, bottom - 1, lineColor);
            }
            else
            {
                // Width 0 or less draws only a one-pixel vertical line at right in the line color.
                BmpDrawVerticalLine(right, top, bottom, lineColor, LineStyle.Solid);
            }
        }

        private void DrawRectangleWithoutBorderARGB(Rectangle<int> r, int backColor)
        {
            int left = r.location.x;
            int top = r.location.y;
            int right = left + r.width;
            int bottom = top + r.height;
            // Width 0 cannot be filled as a rectangle, so a vertical line in the fill color is
            // drawn instead.
            if (r.width == 0)
            {
                BmpDrawVerticalLine(left, top, bottom, backColor, LineStyle.Solid);
            }
            else
            {
                // Fills left through right and top through bottom inclusive.
                BmpFillRectangleOpt(left, top, right, bottom, backColor);
            }
        }

        #endregion

        #region IDrawingCanvas - drawings just based on worldspace (translation occurs inside)

        public void DrawHorizontalLine(IDrawableItem owner, long x1, long x2, long y, int lineWidth)
        {
            int left = TranslateX(x1);
            int right = TranslateX(x2);
            // The line is drawn on the pixel row just above the translated y.
            int top = TranslateY(y) - 1;
            BmpDrawHorizontalLine(left, right, top, lineWidth, defaultLineColorARGB, LineStyle.Solid);
        }

        public void DrawVerticalLine(IDrawableItem owner, long x, long y1, long y2)
        {
            int left = TranslateX(x);
            int top = TranslateY(y1); 
            int bottom = TranslateY(y2);
            BmpDrawVerticalLine(left, top, bottom, defaultLineColorARGB, LineStyle.Solid);
        }

        public void DrawDashedVerticalLine(IDrawableItem owner, long x, long y1, long y2)
        {
            int left = TranslateX(x);
            int top = TranslateY(y1); 
            int bottom = TranslateY(y2);
            // Dashes are five rows drawn, then five rows skipped, counted from the top end.
            BmpDrawVerticalLine(left, top, bottom, defaultLineColorARGB, LineStyle.Dashed);
        }

        public void DrawOpenRectDashed(IDrawableItem owner, Rectangle<long> r)
        {
            int left = TranslateX(r.location.x);
            int right = TranslateX(r.location.x + r.width);
            int top = TranslateY(r.location.y); 
            // Only the top and bottom edges are drawn, dashed. The bottom one is one row above the
            // translated bottom edge.
            int bottom = TranslateY(r.location.y + r.height) - 1;
            BmpDrawHorizontalLine(left, right, top, 1, defaultLineColorARGB, LineStyle.Dashed);
            BmpDrawHorizontalLine(left, right, bottom, 1, defaultLineColorARGB, LineStyle.Dashed);
        }

        public void DrawOpenRectSolid(IDrawableItem owner, Rectangle<long> r, System.Drawing.Color c)
        {
            int left = TranslateX(r.location.x);
            int right = TranslateX(r.location.x + r.width);
            int top = TranslateY(r.location.y); 
            int bottom = TranslateY(r.location.y + r.height) - 1;
            // Both edges use the default line color. Parameter c only colors the interior fill.
            BmpDrawHorizontalLine(left, right, top, 1, defaultLineColorARGB, LineStyle.Solid);
            BmpDrawHorizontalLine(left, right, bottom, 1, defaultLineColorARGB, LineStyle.Solid);
            // Moves top and bottom inward so the left line and the fill stay between the two
            // horizontal edges.
            top++;
            bottom--;
            BmpDrawVerticalLine(left, top, bottom, defaultLineColorARGB, LineStyle.Solid);
            // The fill starts right of the left line and runs through the right column, so no
            // separate right edge is drawn.
            BmpFillRectangleOpt(left + 1, top, right, bottom, c.ToArgb());
        }
        #endregion

        #region lines
        /// <summary>
        /// Draws a one-pixel outline with all corners inclusive. A rectangle that reaches past the
        /// screen is clamped, so its edges are drawn along the screen border.
        /// </summary>
        private unsafe void BmpDrawRectangle(int x1, int y1, int x2, int y2, int color)
        {
            // Rejects reversed corners and rectangles that lie entirely outside the bitmap before
            // clamping.
            if (x2 < x1 || x1 >= bitmapContext_w || x2 < 0) return;
            if (y2 < y1 || y1 >= bitmapContext_h || y2 < 0) return;

            // Clamping keeps every computed index inside the pixel buffer.
            if (x1 < 0) x1 = 0;
            if (y1 < 0) y1 = 0;
            if (x2 < 0) x2 = 0;
            if (y2 < 0) y2 = 0;

            if (x1 >= bitmapContext_w) x1 = (bitmapContext_w - 1);
            if (y1 >= bitmapContext_h) y1 = (bitmapContext_h - 1);
            if (x2 >= bitmapContext_w) x2 = (bitmapContext_w - 1);
            if (y2 >= bitmapContext_h) y2 = (bitmapContext_h - 1);

            // Row start offsets. ytmp walks the bottom edge while i walks the top edge in the same
            // loop.
            int ytmptop = y1 * bitmapContext_w;
            int ytmpbottom = y2 * bitmapContext_w;
            int ytmp = ytmpbottom + x1;
            int xtmp = ytmptop + x2;

            int i = ytmptop + x1;

            //draw upper and lower horizontal lines
            for (; i <= xtmp; i++)
            {
                // One pass writes the top and bottom pixels of each column.
                bitmapContext_pixels[i] = color;
                bitmapContext_pixels[ytmp] = color;
                ytmp++;
            }

            // xtmp starts one row below the top-left corner. ytmp is moved back one row, making it
            // the loop limit at the last row above the bottom edge.
            xtmp = ytmptop + x1 + bitmapContext_w;
            ytmp -= bitmapContext_w; 

            //draw left and right vertical line

            int ytmp3 = ytmptop + x2 + bitmapContext_w;
            // Rows y1 + 1 through y2 - 1 get their left and right pixels. The top and bottom rows
            // are already drawn.
            for (; ytmp3 <= ytmp; ytmp3 += bitmapContext_w)
            {
                bitmapContext_pixels[ytmp3] = color;
                bitmapContext_pixels[xtmp] = color;
                xtmp += bitmapContext_w;
            }
        }

        /// <summary>
        /// Fills the inclusive rectangle by writing its first row pixel by pixel, then copying that
        /// row into each row below it.
        /// </summary>
        protected unsafe void BmpFillRectangleOpt(int x1, int y1, int x2, int y2, int color)
        {
            if (x2 < x1 || x1 >= bitmapContext_w || x2 < 0) return;
            if (y2 < y1 || y1 >= bitmapContext_h || y2 < 0) return;

            if (x1 < 0) x1 = 0;
            if (y1 < 0) y1 = 0;
            if (x2 < 0) x2 = 0;
            if (y2 < 0) y2 = 0;

            if (x1 >= bitmapContext_w) x1 = (bitmapContext_w - 1);
            if (y1 >= bitmapContext_h) y1 = (bitmapContext_h - 1);
            if (x2 >= bitmapContext_w) x2 = (bitmapContext_w - 1);
            if (y2 >= bitmapContext_h) y2 = (bitmapContext_h - 1);

            int ytmp = y1 * bitmapContext_w;
            int ytmp3 = ytmp + x1;

            // fill first line
            for (int i = ytmp + x2, dst = ytmp3; dst <= i; dst++)
            {
                // For example, with width 100, x1 2, x2 4 and y1 1, this writes indices 102 to
                // 104.
                bitmapContext_pixels[dst] = color;
            }

            // Row length in bytes. In that example 3 pixels give 12 bytes, copied from byte offset
            // 408.
            ytmp = (x2 - x1 + 1) * cSizeOfArgb;
            int srcpos = ytmp3 * cSizeOfArgb;

            int xtmp = y2 * bitmapContext_w + x1;
            // The loop stops at the row that starts at (y2, x1), so rows y1 + 1 through y2 are
            // copied.
            for (ytmp3 += bitmapContext_w; ytmp3 <= xtmp;)
            {
                BitmapContext.BlockCopy(bitmapContext, srcpos, bitmapContext, ytmp3 * cSizeOfArgb, ytmp);
                ytmp3 += bitmapContext_w;
            }

        }

        /// <summary>
        /// Faster rectangle fill with special border
        /// </summary>
        unsafe private void BmpTurboRectangle(int x1, int y1, int x2, int y2, int lineColor, int fillColor)
        {
            // Draws the top and bottom border rows, then builds one interior row with border
            // pixels at both ends and fill between. That row is copied into the remaining interior
            // rows. Clipping and clamping are the same as in the other rectangle routines.
            if (x2 < x1 || x1 >= bitmapContext_w || x2 < 0) return;
            if (y2 < y1 || y1 >= bitmapContext_h || y2 < 0) return;

            if (x1 < 0) x1 = 0;
            if (y1 < 0) y1 = 0;
            if (x2 < 0) x2 = 0;
            if (y2 < 0) y2 = 0;

            if (x1 >= bitmapContext_w) x1 = (bitmapContext_w - 1);
            if (y1 >= bitmapContext_h) y1 = (bitmapContext_h - 1);
            if (x2 >= bitmapContext_w) x2 = (bitmapContext_w - 1);
            if (y2 >= bitmapContext_h) y2 = (bitmapContext_h - 1);

            int ytmptop = y1 * bitmapContext_w;
            int ytmpbottom = y2 * bitmapContext_w + x1;
            int xtmp = ytmptop + x2;
            int ytmp = ytmptop + x1;

            int i = ytmp;

            // upper and lower horizontal line
            for (; i <= xtmp; i++)
            {
                // The top and bottom border rows are written in one pass.
                bitmapContext_pixels[i] = lineColor;
                bitmapContext_pixels[ytmpbottom] = lineColor;
                ytmpbottom++;
            }
            // Both indices move to row y1 + 1, which becomes the template row.
            ytmp += bitmapContext_w;
            xtmp += bitmapContext_w;

            // left and right border
            bitmapContext_pixels[ytmp] = lineColor;
            bitmapContext_pixels[xtmp] = lineColor;

            // fill between borders
            i = ytmp + 1;
            // Pixels strictly between the two side borders get the fill color.
            for (; i < xtmp; i++)
            {
                bitmapContext_pixels[i] = fillColor;
            }

            // copy the line to all following lines
            int width = (x2 - x1 + 1) * cSizeOfArgb;
            int srcpos = ytmp * cSizeOfArgb;
            // The copy limit is the start of row y2 - 1, so the bottom border row is not
            // overwritten.
            ytmpbottom = (y2 - 1) * bitmapContext_w + x1;

            // Copies the template row into rows y1 + 2 through y2 - 1.
            for (ytmp += bitmapContext_w; ytmp <= ytmpbottom; )
            {
                BitmapContext.BlockCopy(bitmapContext, srcpos, bitmapContext, ytmp * cSizeOfArgb, width);
                ytmp += bitmapContext_w;
            }
        }


        /// <summary>
        /// Draws a horizontal line on row y, clipped in x. Thicker lines are made by copying the
        /// finished row.
        /// </summary>
        unsafe private void BmpDrawHorizontalLine(int x1, int x2, int y, int lineWidth, int color, LineStyle style)
        {
            if (x1 >= bitmapContext_w || x2 < 0) return;

            // Only x2 > x1 is drawn, so a reversed or single-pixel span draws nothing.
            if (x2 > x1)
            {
                if (x1 < 0) x1 = 0;
                if (x2 >= bitmapContext_w) x2 = (bitmapContext_w - 1);

                int offset = y * bitmapContext_w;

                if (style == LineStyle.Solid)
                {
                    for (int i = x1; i <= x2; i++)
                        bitmapContext_pixels[offset + i] = color;
                }
                else if (style == LineStyle.Dashed)
                {
                    // On each fifth pixel, i jumps ahead by five and then the loop adds one more.
                    // With x1 0, pixels 0 to 4 are drawn, 5 to 9 skipped, and drawing resumes at
                    // 10.
                    for (int i = x1; i <= x2; i++)
                    {
                        bitmapContext_pixels[offset + i] = color;
                        if ((i - x1) % cDashWidthPx == cDashWidthPx - 1)
                        {
                            i += cDashWidthPx;
                        }
                    }
                }
                else if (style == LineStyle.DashedFixed)
                {
                    // Uses the same five-on, five-off pattern as Dashed.
                    for (int i = x1; i <= x2; i++)
                    {
                        bitmapContext_pixels[offset + i] = color;
                        if ((i - x1) % cDashWidthPx == cDashWidthPx - 1)
                        {
                            i += cDashWidthPx;
                        }
                    }
                }

                // Extra rows alternate below and above the drawn row. i = 1 copies to y + 1, i = 2
                // to y - 1, i = 3 to y + 2, and so on.
                if (lineWidth > 1)
                {
                    // copy the one line to all following lines
                    int srcoffset = (offset + x1) * cSizeOfArgb;
                    int srcadd = bitmapContext_w * cSizeOfArgb;
                    int srcwidth = (x2 - x1 + 1);
                    for (int i = 1; i < lineWidth; i++)
                    {
                        // Distance of the copy from row y: half of i, rounded up.
                        int lineInc = (i + 1) >> 1;
                        if (i % 2 == 0)
                        {
                            // Stops all further copies once y - i falls below zero. The check
                            // below stops them once y + i reaches the height.
                            if (y - i < 0) return;
                            BitmapContext.BlockCopy(bitmapContext, srcoffset, bitmapContext, srcoffset - srcadd * lineInc, srcwidth * cSizeOfArgb);
                        }
                        else
                        {
                            if (y + i >= bitmapContext_h) return;
                            BitmapContext.BlockCopy(bitmapContext, srcoffset, bitmapContext, srcoffset + srcadd * lineInc, cSizeOfArgb * srcwidth);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a vertical line in column x from y1 to y2 inclusive. It is clipped in y, and
        /// nothing is drawn if x is outside the bitmap.
        /// </summary>
        unsafe private void BmpDrawVerticalLine(int x, int y1, int y2, int color, LineStyle style)
        {
            if (y1 > bitmapContext_h || y2 < 0 || x < 0 || x >= bitmapContext_w) return;

            // Only y2 > y1 is drawn, so a zero-height line draws nothing.
            if (y2 > y1)
            {
                if (y1 < 0) y1 = 0;
                if (y2 >= bitmapContext_h) y2 = (bitmapContext_h - 1);

                int offset = y1 * bitmapContext_w + x;
                int offset2 = y2 * bitmapContext_w + x;

                if (style == LineStyle.Solid)
                {
                    for (int i = offset; i <= offset2; i += bitmapContext_w)
                    {
                        bitmapContext_pixels[i] = color;
                    }
                }
                else if (style == LineStyle.Dashed)
                {
                    // Offset of five whole rows, added to skip one gap.
                    int dashSkip = cDashWidthPx * bitmapContext_w;
                    int ypix = y1;
                    for (int i = offset; i <= offset2; i += bitmapContext_w)
                    {
                        bitmapContext_pixels[i] = color;
                        // ypix tracks the current row. On each fifth drawn row the index jumps
                        // five rows plus the loop step, and ypix jumps six, so rows 0 to 4 are
                        // drawn, rows 5 to 9 skipped, and drawing resumes at row 10.
                        if ((ypix - y1) % cDashWidthPx == cDashWidthPx - 1)
                        {
                            i += dashSkip;
                            ypix += cDashWidthPx + 1;
                        }
                        else
                            ypix++;
                    }
                }

            }
        }
        #endregion

        #region fill
        /// <summary>
        /// Copies the pixel row at the translated yPos, full width, into the rows below it, which
        /// repeats that row down the bitmap.
        /// </summary>
        public void AutoFill(long yPos)
        {
            int y = TranslateY(yPos);
            // Returns when the translated row lies outside the bitmap.
            if (y > bitmapContext_h || y < 0) return;
            int yPixSrc = y * bitmapContext_w;
            int yPixDst;
            // The loop stops before this last row. For example, with height 5 and y 1, only rows 2
            // and 3 receive copies.
            int yBottom = (bitmapContext_h - 1) * bitmapContext_w;
            for (yPixDst = yPixSrc + bitmapContext_w;
                 yPixDst < yBottom;
                 yPixDst += bitmapContext_w)
            {
                // Each copy is a whole row in bytes: bitmapContext_w pixels of 4 bytes each.
                BitmapContext.BlockCopy(bitmapContext, yPixSrc * cSizeOfArgb, bitmapContext, yPixDst * cSizeOfArgb, bitmapContext_w * cSizeOfArgb);
            }
        }
        #endregion

        #endregion
    }

}
