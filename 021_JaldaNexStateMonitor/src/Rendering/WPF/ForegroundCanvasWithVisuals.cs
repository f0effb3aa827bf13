/*
 * Draws the foreground layer of a WPF view. Each drawable item gets its own DrawingVisual, and
 * text that does not belong to an item's geometry goes into one shared text visual, which is
 * ordered last so it sits on top. A frame is BeginDrawing, then any number of draw calls, then
 * EndDrawing. Draw calls open one DrawingContext per owner per frame, and EndDrawing closes them
 * all and blanks the visuals of items that were not drawn. Text becomes GlyphRuns, with glyph
 * indices and advances cached on the owner. Mouse moves hit-test the item visuals to keep the
 * items' mouse-over flags current and to raise ItemsHit.
 */
using JaldaNex.StateMonitor.Rendering.WPF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using WinPoint = System.Windows.Point;
using System.Windows.Input;

using AbstractRendering = JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Rendering.WPF
{
    // This layer supports fast text rendering. For this purpose, every string is associated with a 
    // XXXGlyphStorage structure. This structure contains the result of the requested rendering of the individual letters of the
    // string. The X-move coordinates for the letters are calculated based on the specification given by the font. 
    // Once a message is displayed, the calculated structure can then be re-used, assuming that the zoom 
    // factor of the display has not changed. So the rendering process will only use previously calculated X-move coordinates, 
    // but no longer perform a font-specific X-move computation. This will increase the rendering speed. If the zoom factor
    // changes, the X-move coordinates must be recalculated.
    internal class ForegroundCanvasWithVisuals : WPFCanvasBase, IForegroundCanvas, IDrawingCanvas, IDisposable
    {
        /// <summary>
        /// Shared black brush; the static constructor freezes it before any instance uses it as the
        /// default text colour.
        /// </summary>
        private static Brush BBlack = Brushes.Black;

        protected Brush defaultTextBrush = BBlack;
        /// <summary>
        /// Dashed pen built by the DefaultBorderColor setter; it stays null until that setter runs.
        /// </summary>
        Pen defaultRectPenDashed;

        /// <summary>
        /// Pen used by the DrawLine overload that takes no colour; it stays null until
        /// DefaultLineColor is assigned.
        /// </summary>
        Pen defaultLinePen = null;
        /// <summary>
        /// ARGB value of the last DefaultLineColor, kept next to the pen built from it.
        /// </summary>
        int defaultLineColorARGB = 0x000000;

        Brush defaultFillBrush;
        Brush defaultPointBrush;
        
        /// <summary>
        /// Static caches keyed by the colour's ToArgb value, so every instance shares one frozen
        /// brush or pen per colour.
        /// </summary>
        private static Dictionary<int, Brush> color2brush;

        private static Dictionary<int, Pen> color2solidPens;
        private static Dictionary<int, Pen> color2dottedPens;
        /// <summary>
        /// Solid pens indexed first by ARGB and then by integer stroke width, so the same colour
        /// can have several cached widths.
        /// </summary>
        private static Dictionary<int, Dictionary<int, Pen>> color2width2solidPens;
            
        /// <summary>
        /// Meiryo is tried first and Yu Gothic UI second; the constructor throws if neither yields
        /// a glyph typeface.
        /// </summary>
        private static readonly FontFamily fontFamily1 = new FontFamily("Meiryo");
        private static readonly Typeface typeface1 = new Typeface(fontFamily1, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

        private static readonly FontFamily fontFamily2 = new FontFamily("Yu Gothic UI");
        private static readonly Typeface typeface2 = new Typeface(fontFamily2, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal);
        
        /// <summary>
        /// Static and reassigned by every constructor, so all instances measure and render text
        /// with the typeface the latest constructor found.
        /// </summary>
        protected static GlyphTypeface glyphTypeface = null;
        
        /// <summary>
        /// Shared visual for text drawn without an owner visual; its context is open only between
        /// BeginDrawing and EndDrawing.
        /// </summary>
        DrawingVisual textVisual;
        DrawingContext commonTextLayerContext;
        /// <summary>
        /// Forward and reverse maps between items and their visuals; hit testing needs the reverse
        /// map to go from a hit visual back to its item.
        /// </summary>
        Dictionary<IDrawableItem, System.Windows.Media.DrawingVisual> childVisuals;
        Dictionary<System.Windows.Media.DrawingVisual, IDrawableItem> childVisuals2DrawingItem;
        /// <summary>
        /// Contexts opened during the current frame; EndDrawing closes and empties this map, so it
        /// is non-empty only inside a frame.
        /// </summary>
        Dictionary<IDrawableItem, System.Windows.Media.DrawingContext> childDrawingContexts;
        /// <summary>
        /// Items that received at least one draw call in the current frame; EndDrawing blanks the
        /// visuals of all other items.
        /// </summary>
        HashSet<IDrawableItem> drawnItems;
        bool mIsViewScrolling;

        static ForegroundCanvasWithVisuals()
        {
            BBlack.Freeze();

            color2brush = new Dictionary<int, Brush>();

            color2solidPens = new Dictionary<int, Pen>();
            color2dottedPens = new Dictionary<int, Pen>();
            color2width2solidPens = new Dictionary<int, Dictionary<int, Pen>>();
        }

        /// <summary>
        /// Write-only setter that copies the System.Drawing colour channel by channel into a WPF
        /// colour and builds a frozen one-pixel pen from it.
        /// </summary>
        public override System.Drawing.Color DefaultLineColor
        {
            set
            {
                Color c = Color.FromArgb(value.A, value.R, value.G, value.B);
                Brush b = new SolidColorBrush(c);
                defaultLinePen = new Pen(b, 1.0);
                defaultLinePen.Freeze();
                defaultLineColorARGB = value.ToArgb();
            }
        }

        public override System.Drawing.Color DefaultBorderColor
        {
            set
            {
                Color c = Color.FromArgb(value.A, value.R, value.G, value.B);
                Brush b = new SolidColorBrush(c);
                defaultRectPenDashed = new Pen(b, 1.0);
                defaultRectPenDashed.DashStyle = DashStyles.Dash;
                defaultRectPenDashed.Freeze();
            }
        }

        public override System.Drawing.Color DefaultFillColor
        {
            set
            {
                Color c = Color.FromArgb(value.A, value.R, value.G, value.B);
                defaultFillBrush = new SolidColorBrush(c);
                defaultFillBrush.Freeze();
            }
        }

        public System.Drawing.Color DefaultTextColor
        {
            set
            {
                Color c = Color.FromArgb(value.A, value.R, value.G, value.B);
                defaultTextBrush = new SolidColorBrush(c);
                defaultTextBrush.Freeze();
            }
        }

        public override System.Drawing.Color DefaultPointColor
        {
            set
            {
                Color c = Color.FromArgb(value.A, value.R, value.G, value.B);
                defaultPointBrush = new SolidColorBrush(c);
                defaultPointBrush.Freeze();
            }
        }
        
        /// <summary>
        /// Splits a packed int into bytes from the high end: 0x80FF0000 gives alpha 0x80, red 0xFF,
        /// green 0 and blue 0.
        /// </summary>
        protected static Color ArgbToColor(int argb)
        {
            return Color.FromArgb((byte)((argb >> 24) & 0xFF),
                                  (byte)((argb >> 16) & 0xFF),
                                  (byte)((argb >> 8) & 0xFF),
                                  (byte)(argb & 0xFF));
        }
        
        protected static Brush GetBrush(System.Drawing.Color c)
        {
            return GetBrushARGB(c.ToArgb());
        }

        /// <summary>
        /// Builds a frozen brush the first time an ARGB value is requested and returns the cached
        /// instance after that. Frozen brushes cannot be modified, so one instance can be shared by
        /// every caller.
        /// </summary>
        protected static Brush GetBrushARGB(int argb)
        {
            Brush b = null;
            if(!color2brush.TryGetValue(argb, out b))          
            {
                b = new SolidColorBrush(ArgbToColor(argb));
                b.Freeze();
                color2brush[argb] = b;
            }
            return b;
        }

        /// <summary>
        /// One-pixel solid pen cached per ARGB; its brush also comes from the brush cache.
        /// </summary>
        protected static Pen GetSolidPen(System.Drawing.Color c)
        {
            int argb = c.ToArgb();
            Pen p = null;
            if (!color2solidPens.TryGetValue(argb, out p))
            {
                Color cc = Color.FromArgb(c.A, c.R, c.G, c.B);  
                p = new Pen(GetBrush(c), 1.0);
                p.Freeze();
                color2solidPens[argb] = p;
            }
            return p;
        }
        
        /// <summary>
        /// Same caching as GetSolidPen, but in a separate map, because the dash style is part of
        /// the frozen pen.
        /// </summary>
        protected static Pen GetDottedRectPen(System.Drawing.Color c)
        {
            int argb = c.ToArgb();
            Pen p = null;
            if (!color2dottedPens.TryGetValue(argb, out p))
            {
                Color cc = Color.FromArgb(c.A, c.R, c.G, c.B);
                p = new Pen(GetBrush(c), 1.0);
                p.DashStyle = DashStyles.Dash;
                p.Freeze();
                color2dottedPens[argb] = p;
            }
            return p;
        }
        
        /// <summary>
        /// The inner map for a colour is created on the first request for that colour; each width
        /// then gets its own frozen pen, for example red at width 2 and red at width 3.
        /// </summary>
        protected static Pen GetLinePen(System.Drawing.Color c, int width)
        {
            int argb = c.ToArgb();
            Dictionary<int, Pen> width2solidPens = null;
            if (!color2width2solidPens.TryGetValue(argb, out width2solidPens))
            {
                width2solidPens = new Dictionary<int, Pen>();
                color2width2solidPens[argb] = width2solidPens;
            }
            Pen p = null;
            if (!width2solidPens.TryGetValue(width, out p))
            {
                Color cc = Color.FromArgb(c.A, c.R, c.G, c.B);
                p = new Pen(GetBrush(c), width);
                p.DashStyle = DashStyles.Solid;
                p.Freeze();
                width2solidPens[width] = p;
            }
            return p;
        }

        /// <summary>
        /// Sets up the maps, adds the shared text visual as the first child and subscribes to
        /// ScreenRectChanged. Dispose removes that subscription.
        /// </summary>
        public ForegroundCanvasWithVisuals(WorldSectionImpl worldSection) : base(worldSection)
        {
            textVisual = new DrawingVisual();

            childVisuals = new Dictionary<IDrawableItem, DrawingVisual>();
            childVisuals2DrawingItem = new Dictionary<DrawingVisual, IDrawableItem>();
            childDrawingContexts = new Dictionary<IDrawableItem, DrawingContext>();
            drawnItems = new HashSet<IDrawableItem>();

            mIsViewScrolling = false;

            // Aliased edges and nearest-neighbour scaling apply only to the shared text visual,
            // not to the item visuals added later.
            RenderOptions.SetEdgeMode(textVisual, EdgeMode.Aliased);
            RenderOptions.SetBitmapScalingMode(textVisual, BitmapScalingMode.NearestNeighbor);
            
            visualCollection = new VisualCollection(this);
            visualCollection.Add(textVisual);
            
            worldSection.ScreenRectChanged += OnScreenRectChanged;

            // The second font is tried only when the first lookup fails; when both fail the canvas
            // cannot measure or draw text, so construction stops.
            if (!typeface1.TryGetGlyphTypeface(out glyphTypeface) && !typeface2.TryGetGlyphTypeface(out glyphTypeface))
            {
                throw new System.InvalidOperationException("Failed to retrieve glyph typeface. Please make sure one of these fonts is available: \"Meiryo\", \"Yu Gothic UI\"");
            }

            defaultTextBrush.Freeze();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the event subscription is released; managed resources are not touched when
        /// disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                worldSection.ScreenRectChanged -= OnScreenRectChanged;
            }
        }
        #endregion

        public delegate void SelectionEventHandler(ItemHitEventArgs e);
        
        VisualCollection visualCollection;

        protected override int VisualChildrenCount
        {
            get { return visualCollection.Count; }
        }

        /// <summary>
        /// The order of children is rotated so the text visual, which sits at collection index 0,
        /// comes out last and is rendered above the item visuals. With three children, index 0 maps
        /// to collection index 1, index 1 to index 2 and index 2 to the text visual.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= visualCollection.Count)
            {
                return visualCollection[0];
            }

            if (index == visualCollection.Count - 1)
            {
                return textVisual;
            }

            return visualCollection[index + 1];
        }

        /// <summary>
        /// While this is true, OnMouseMove does nothing, so mouse-over flags stay as they were
        /// before scrolling started.
        /// </summary>
        public bool IsViewScrolling
        {
            get
            {
                return mIsViewScrolling;
            }

            set
            {
                mIsViewScrolling = value;
            }
        }

        /// <summary>
        /// Returns the owner's context for this frame, opening it on first use, so several draw
        /// calls for one item add up in one visual. It also marks the owner as drawn, which keeps
        /// EndDrawing from blanking it.
        /// </summary>
        private DrawingContext OpenForRendering(IDrawableItem owner)
        {
            DrawingContext ctx = null;
            if (!childDrawingContexts.TryGetValue(owner, out ctx))
            {
                ctx = OpenVisual(owner).RenderOpen();
                childDrawingContexts.Add(owner, ctx);
            }

            drawnItems.Add(owner);

            return ctx;
        }


        /// <summary>
        /// Creates the visual on first request and registers it in both maps and in the child
        /// collection; later calls return the same visual.
        /// </summary>
        private DrawingVisual OpenVisual(IDrawableItem owner)
        {
            DrawingVisual vis = null;

            if (!childVisuals.TryGetValue(owner, out vis))
            {
                vis = new DrawingVisual();

                childVisuals.Add(owner, vis);
                childVisuals2DrawingItem.Add(vis, owner);
                visualCollection.Add(vis);
            }

            return vis;
        }

        #region BackdropCanvasLayer Members

        /// <summary>
        /// Drawing is allowed only between BeginDrawing and EndDrawing, when the shared text
        /// context is open.
        /// </summary>
        protected override bool IsDrawingAllowed() 
        {
            return commonTextLayerContext != null;
        }

        protected void OnScreenRectChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opening the text visual replaces its previous content once the context is closed, so
        /// each frame's shared text starts empty.
        /// </summary>
        public void BeginDrawing()
        {
            commonTextLayerContext = textVisual.RenderOpen();
            drawnItems.Clear();
        }

        /// <summary>
        /// Closing a context is what commits its drawing to the visual, so nothing drawn this frame
        /// appears until this runs.
        /// </summary>
        public void EndDrawing()
        {
            commonTextLayerContext.Close();
            commonTextLayerContext = null;

            foreach(DrawingContext ctx in childDrawingContexts.Values)
            {
                ctx.Close();
            }

            // Opening and immediately closing a visual's context replaces its content with
            // nothing. An item that is skipped for a frame therefore disappears but keeps its
            // visual and its effect.
            IEnumerable<DrawingVisual> visualsToClear = childVisuals.Where(kvp => !drawnItems.Contains(kvp.Key))
                                                                    .Select(kvp => kvp.Value);
            foreach(DrawingVisual vis in visualsToClear)
            {
                DrawingContext ctx = vis.RenderOpen();
                ctx.Close();
            }
            
            // Cleared so the next frame opens fresh contexts instead of reusing the closed ones.
            childDrawingContexts.Clear();
        }
        
        /// <summary>
        /// Maps a world coordinate to a screen pixel: coord 100, world offset 40, zoom 0.5 and
        /// screen offset 10 give 40. The cast truncates toward zero.
        /// </summary>
        protected override int TranslateX(long coord)
        {
            return (int)((coord - worldSection.worldOffset.x) * worldSection.zoomFactorX + worldSection.screenOffset.x);
        }

        protected override int TranslateY(long coord)
        {
            // As for x, worldOffset.y is subtracted before scaling; coord 40, zoom 2, offset 30
            // and screen offset 5 give 25.
            return (int)((coord - worldSection.worldOffset.y) * worldSection.zoomFactorY + worldSection.screenOffset.y);
        }

        /// <summary>
        /// Turns a world point into a WPF point after both coordinates have been converted to
        /// screen pixels.
        /// </summary>
        private WinPoint ToWinPoint(Point<long> p)
        {
            return new WinPoint(TranslateX(p.x), TranslateY(p.y));
        }

        // cached structure for storing glyph information (indexes and advances) 
        // for faster rendering of text
        private class GlyphStorage
        {
            /// <summary>
            /// Both arrays hold one entry per code point, and totalWidth is the sum of
            /// advanceWidths in pixels for the font size the storage was built with.
            /// </summary>
            public GlyphStorage(int len)
            {
                glyphIndexes = new ushort[len];
                advanceWidths = new double[len];
                totalWidth = 0;
            }
            
            public ushort[] glyphIndexes;
            public double[] advanceWidths;
            public double totalWidth;
        }

        /// <summary>
        /// The rectangle is used as given, with no world-to-screen conversion, and is filled and
        /// outlined with cached brushes and pens.
        /// </summary>
        protected override void DrawRectangleWithBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor, System.Drawing.Color lineColor)
        {            
            Brush fillBrush = GetBrush(backColor);
            Pen lineBrush = GetSolidPen(lineColor);        

            var region = new Rect(r.location.x, r.location.y, r.width, r.height);
            DrawingContext ctx = OpenForRendering(owner);
            ctx.DrawRectangle(fillBrush, lineBrush, region);
        }

        protected override void DrawRectangleWithBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor)
        {
            Brush fillBrush = GetBrush(backColor);

            var region = new Rect(r.location.x, r.location.y, r.width, r.height);
            DrawingContext ctx = OpenForRendering(owner);
            ctx.DrawRectangle(fillBrush, null, region);
        }

        protected override void DrawRectangleWithoutBorderInternal(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor)
        {
            Brush fillBrush = GetBrush(backColor);

            var region = new Rect(r.location.x, r.location.y, r.width, r.height);
            DrawingContext ctx = OpenForRendering(owner);
            ctx.DrawRectangle(fillBrush, null, region);
        }

        /// <summary>
        /// Has no body, so rectangles requested through this overload are not drawn.
        /// </summary>
        protected override void DrawRectangleWithoutBorderInternal(IDrawableItem owner, Rectangle<int> r, bool isPoint)
        {
        }

        /// <summary>
        /// Converts both points from world to screen coordinates and draws them with the pen set
        /// through DefaultLineColor.
        /// </summary>
        public void DrawLine(IDrawableItem owner, Point<long> p1, Point<long> p2)
        {
            DrawLineInternal(owner, defaultLinePen, ToWinPoint(p1), ToWinPoint(p2));
        }
        
        public void DrawLine(IDrawableItem owner, Point<long> p1, Point<long> p2, System.Drawing.Color c)
        {
            OpenForRendering(owner);
            DrawLineInternal(owner, GetSolidPen(c), ToWinPoint(p1), ToWinPoint(p2));
        }
        
        public void DrawLineInternal(IDrawableItem owner, Pen pen, WinPoint p1, WinPoint p2)
        {
            DrawingContext ctx = OpenForRendering(owner);
            ctx.DrawLine(pen, p1, p2);
        }
        
        public void DrawRhombus(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor)
        {
            DrawRhombusInternal(owner, r, GetBrush(backColor), null);
        }
        
        public void DrawRhombus(IDrawableItem owner, Rectangle<int> r, System.Drawing.Color backColor, System.Drawing.Color lineColor)
        {
            DrawRhombusInternal(owner, r, GetBrush(backColor), GetSolidPen(lineColor));
        }

        /// <summary>
        /// A rectangle geometry turned 45 degrees about its centre; only when width equals height
        /// is the result a true rhombus with equal sides. The centre uses integer division, so x 10
        /// and width 21 give 20.
        /// </summary>
        private void DrawRhombusInternal(IDrawableItem owner, Rectangle<int> r, Brush b, Pen p)
        {            
            DrawingContext dc = OpenForRendering(owner);
            int centerX = r.location.x + r.width / 2;
            int centerY = r.location.y + r.height / 2;
            RectangleGeometry geometry = new RectangleGeometry(new Rect(r.location.x, r.location.y, r.width, r.height));
            geometry.Transform = new RotateTransform(45.0, centerX, centerY);
            // Freezing makes the geometry read-only once it has been handed to the context. A null
            // pen means the shape is filled only.
            if(geometry.CanFreeze)
            {
                geometry.Freeze();
            }
            dc.DrawGeometry(b, p, geometry);
        }

        /// <summary>
        /// The long overloads take world coordinates and convert them. Adding fontSize moves the
        /// glyph baseline below y, so with y 100 and size 12 the baseline is at 112.
        /// </summary>
        public void DrawText(IDrawableItem owner, long x, long y, string text, int fontSize, TextAlignment align)
        {
            double wx = TranslateX(x);
            double wy = TranslateY(y) + fontSize;
            DrawTextAsGlyphs(owner, wx, wy, text, defaultTextBrush, fontSize, align);
        }      

        /// <summary>
        /// The int overloads take screen coordinates directly and apply only the baseline shift.
        /// </summary>
        public void DrawText(IDrawableItem owner, int x, int y, string text, int fontSize, TextAlignment align)
        {
            DrawTextAsGlyphs(owner, x, y + fontSize, text, defaultTextBrush, fontSize, align);
        }

        public void DrawText(IDrawableItem owner, long x, long y, string text, System.Drawing.Color c, int fontSize, TextAlignment align)
        {
            double wx = TranslateX(x);
            double wy = TranslateY(y) + fontSize;
            Brush b = GetBrush(c);
            DrawTextAsGlyphs(owner, wx, wy, text, b, fontSize, align);
        }

        public void DrawText(IDrawableItem owner, int x, int y, string text, System.Drawing.Color c, int fontSize, TextAlignment align)
        {
            Brush b = GetBrush(c);
            DrawTextAsGlyphs(owner, x, y + fontSize, text, b, fontSize, align);
        }

        // font rendering using GlyphRun
        // caching of font metrics is performed to first enable re-use of font rendering parameters across
        // repeated frames of the same text and second accelerate font rendering 
        private void DrawTextAsGlyphs(IDrawableItem owner, double x, double y, string text, Brush b, int fontSize, TextAlignment align)
        {
            GlyphStorage storageInst = null;
            // When the owner asks for precalculation, any GlyphStorage left in its StringTag is
            // used as is. Its advances already include fontSize, so the cache holds only for the
            // text and font size it was built from.
            bool usePreCalculated = owner.UsePreCalculatedString;
            
            if (usePreCalculated)
            {
                storageInst = owner.StringTag as GlyphStorage;
            }

            if (storageInst == null)
            {
                var codepointEnumeration = text.AsCodePoints();

                // The arrays are sized by the code point count, which must equal the number of
                // items AsCodePoints yields, or the loop would overrun or leave empty slots.
                storageInst = new GlyphStorage(text.NumberOfCodePoints());

                IDictionary<int, ushort> characterToGlyphMap = glyphTypeface.CharacterToGlyphMap;
                IDictionary<ushort, double> advanceWidths = glyphTypeface.AdvanceWidths;

                int k = 0;
                foreach (int codepoint in codepointEnumeration)
                {
                    ushort glyphIndex;
                    // Code points the font does not map are drawn with the glyph for code point
                    // 63, the ASCII question mark.
                    if (!characterToGlyphMap.TryGetValue(codepoint, out glyphIndex))
                    {
                        // replacement character
                        glyphIndex = characterToGlyphMap[63];
                    }
                    storageInst.glyphIndexes[k] = glyphIndex;

                    // Glyph typeface advances are fractions of the em size, so an advance of 0.5
                    // at size 12 becomes 6 pixels.
                    double advanceWidth = advanceWidths[glyphIndex] * fontSize;
                    storageInst.advanceWidths[k] = advanceWidth;
                    storageInst.totalWidth += advanceWidth;

                    k++;
                }
                // Storage is attached to the owner only in precalculated mode; otherwise it is
                // rebuilt on every call.
                if (usePreCalculated)
                {
                    owner.StringTag = storageInst;
                }
            }

            // Alignment shifts the start: with x 200 and width 60, centred text starts at 170 and
            // right-aligned text at 139, one pixel further left than the width alone.
            if (align == TextAlignment.Centered)
            {
                x -= storageInst.totalWidth * 0.5;
            }
            else if (align == TextAlignment.Right)
            {
                x -= storageInst.totalWidth + 1.0;
            }
            
            // Only horizontal culling is done: text lying wholly left of the screen, or starting
            // at or past its right edge, is skipped, while vertical position is not checked.
            if (x + storageInst.totalWidth <= worldSection.screenOffset.x || x >= worldSection.screenOffset.x + worldSection.screenWidth)
            {
                // texts that are off-screen
                return;
            }            

            // Empty text gives zero glyphs, and no GlyphRun is built for it.
            if (storageInst.glyphIndexes.Length == 0)
            {
                return;
            }

            // The origin is the baseline start. Passing the stored advance widths means WPF uses
            // them instead of measuring the glyphs again.
            var glyphRun = new GlyphRun(
                                    glyphTypeface,
                                    0,
                                    false,
                                    fontSize,
                                    storageInst.glyphIndexes,
                                    new Point(x, y),
                                    storageInst.advanceWidths,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null);
            
            // Text of an item with its own geometry goes into that item's visual, where it is
            // hit-tested, blanked and given effects along with the item. Other text goes to the
            // shared text visual, which hit testing ignores because that visual is not in the
            // reverse map.
            if (owner.HasForegroundGeometry)
            {
                DrawingContext ctx = OpenForRendering(owner);
                ctx.DrawGlyphRun(b, glyphRun);
            }
            else
            {
                commonTextLayerContext.DrawGlyphRun(b, glyphRun);
            }
        }

        
        /// <summary>
        /// Uses the same glyph lookup as DrawTextAsGlyphs but without caching or zoom, and rounds
        /// half up, so a width of 37.5 returns 38.
        /// </summary>
        public int MeasureText(string text, int fontSize)
        {
            var codepointEnumeration = text.AsCodePoints();

            double width = 0;

            IDictionary<int, ushort> characterToGlyphMap = glyphTypeface.CharacterToGlyphMap;
            IDictionary<ushort, double> advanceWidths = glyphTypeface.AdvanceWidths;            
            foreach (int codepoint in codepointEnumeration)
            {
                ushort glyphIndex;
                if (!characterToGlyphMap.TryGetValue(codepoint, out glyphIndex))
                {
                    // replacement character
                    glyphIndex = characterToGlyphMap[63];
                }
                width += advanceWidths[glyphIndex] * fontSize;
            }

            return (int)(width + 0.5);
        }
        #endregion

        #region IForegroundLayer

        /// <summary>
        /// Removes all item visuals and puts the text visual back as the only child, so it is again
        /// at index 0 as GetVisualChild expects; the item-visual maps are emptied to match.
        /// </summary>
        public void ClearVisuals()
        {
            visualCollection.Clear();
            visualCollection.Add(textVisual);

            childVisuals.Clear();
            childVisuals2DrawingItem.Clear();
            childDrawingContexts.Clear();
        }

        /// <summary>
        /// Gets or creates the owner's visual, so an effect can be set before the item is first
        /// drawn.
        /// </summary>
        public void SetEffect(IDrawableItem owner, Rendering.Effect e, bool enable, System.Drawing.Color c)
        {                
            DrawingVisual vis = OpenVisual(owner);

            Color c2 = Color.FromArgb(c.A, c.R, c.G, c.B);
            // An effect is applied only when the visual has none. To change the colour or type,
            // the caller must first disable the effect and then enable it again.
            if (enable && vis.Effect == null)
            {                
                if (e == AbstractRendering.Effect.Shadow)
                {
                    // Shadow is a partly transparent drop shadow cast toward 310 degrees at the
                    // default depth.
                    vis.Effect = new DropShadowEffect()
                    {
                        Color = c2,
                        Direction = 310,
                        Opacity = 0.4
                    };
                    vis.Effect.Freeze();
                }
                else if (e == AbstractRendering.Effect.Glow)
                {
                    // Glow is a drop shadow with zero depth and an 8-pixel blur, so it forms a
                    // full-opacity halo around the shape.
                    vis.Effect = new DropShadowEffect()
                    {
                        Color = c2,
                        Opacity = 1.0,
                        ShadowDepth = 0.0,
                        BlurRadius=8.0
                    };
                    vis.Effect.Freeze();
                }
            }
            else if(!enable && vis.Effect is DropShadowEffect)
            {                
                vis.Effect = null;
            }
        }

        #endregion

        #region IGlobalMouseSensitiveLayer
        /// <summary>
        /// Copying the hits into a HashSet removes duplicates and gives handlers a collection that
        /// does not change when the reused hit list is cleared.
        /// </summary>
        public struct ItemHitEventArgs
        {
            public HashSet<IDrawableItem> hitItems;

            public ItemHitEventArgs(IEnumerable<IDrawableItem> selectedItems)
            {
                hitItems = new HashSet<IDrawableItem>(selectedItems);
            }
        }

        public event SelectionEventHandler ItemsHit;

        /// <summary>
        /// Reused on every mouse move; MyHitTestResult adds to it during the hit test.
        /// </summary>
        List<IDrawableItem> hitResultsList = new List<IDrawableItem>();

        HashSet<IDrawableItem> lastHitItems = new HashSet<IDrawableItem>();
        
        /// <summary>
        /// Hit-tests a 4 by 4 pixel square centred on the cursor against this canvas.
        /// MyHitTestResult sets mouse-over on each hit item, and this method then clears it on
        /// items that were hit last time but not now.
        /// </summary>
        public void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsViewScrolling)
            {
                return;
            }

            Point ePos = e.GetPosition((System.Windows.IInputElement)sender);
            
            hitResultsList.Clear();

            VisualTreeHelper.HitTest(this, 
                                     null,
                                     new HitTestResultCallback(MyHitTestResult),
                                     new GeometryHitTestParameters(new RectangleGeometry(new Rect(ePos.X - 2.0, ePos.Y - 2.0, 4.0, 4.0))));
            
            if (hitResultsList.Count > 0)
            {
                Console.WriteLine("Number of Visuals Hit: " + hitResultsList.Count);
            }

            ItemHitEventArgs args = new ItemHitEventArgs(hitResultsList);
            
            // Remove the mouse-over flag from items that are no longer under mouse-cursor
            lastHitItems.ExceptWith(args.hitItems);
            // The set kept for the next move is the same instance handed to handlers, so a handler
            // that changes it also changes which items lose mouse-over next time.
            foreach(IDrawableItem item in lastHitItems)
            {
                item.HasMouseOver = false;
            }
            lastHitItems = args.hitItems;

            // Raised even when nothing was hit, so listeners also learn when the cursor has left
            // every item.
            if (ItemsHit != null)
            {
                ItemsHit(args);
            }
        }

        /// <summary>
        /// Returning Continue every time collects every overlapping visual under the square, not
        /// just the topmost one. A visual counts only if it is a DrawingVisual registered to an
        /// item whose UseHitTest is true.
        /// </summary>
        public HitTestResultBehavior MyHitTestResult(HitTestResult result)
        {
            var vis = result.VisualHit as DrawingVisual;
            if (vis == null)
            {
                return HitTestResultBehavior.Continue;
            }

            IDrawableItem drawable = null;
            if(!childVisuals2DrawingItem.TryGetValue(vis, out drawable))
            {
                return HitTestResultBehavior.Continue;
            }

            if (!drawable.UseHitTest)
            {
                return HitTestResultBehavior.Continue;
            }

            hitResultsList.Add(drawable);
            drawable.HasMouseOver = true;

            return HitTestResultBehavior.Continue;
        }
        #endregion
    }
}
