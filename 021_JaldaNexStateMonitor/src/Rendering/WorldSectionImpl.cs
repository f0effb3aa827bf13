/*
 * Keeps the mapping between a world region in long coordinates and a screen area in int pixels.
 * The property setters act only when a value actually changes. The width and height setters first
 * recompute the zoom factors, and every setter then drops the cached rectangle on its side and
 * raises ScreenRectChanged or WorldRectChanged. GetScreenRectangle and GetWorldRectangle rebuild
 * their cached rectangle lazily, and the conversion methods read the stored zoom and inverse zoom.
 * Writing the public fields directly skips all of this.
 */
namespace JaldaNex.StateMonitor.Rendering
{
    using System;

    internal class WorldSectionImpl : IWorldSection
    {
        public Point<int> screenOffset;
        public Rectangle<int> screenRect;
        public Rectangle<long> worldRect;
        public Point<long> worldOffset;
        public int screenWidth = 100;
        public int screenHeight = 100;
        public long worldWidth = 100L;
        public long worldHeight = 100L;
        /// <summary>
        /// Screen pixels per world unit; the inverse fields hold world units per pixel and are kept
        /// in step by CalculateXZoom and CalculateYZoom.
        /// </summary>
        internal double zoomFactorX = 1.0;
        internal double inverseZoomX = 1.0;
        internal double zoomFactorY = 1.0;
        internal double inverseZoomY = 1.0;

        public IWorldSection DeepCopy()
        {
            // The cached rectangles and event subscribers are not copied, so the copy rebuilds its
            // rectangles on first request and starts with no listeners.
            return new WorldSectionImpl { screenOffset = this.screenOffset, screenWidth = this.screenWidth, screenHeight = this.screenHeight, worldOffset = this.worldOffset, worldHeight = this.worldHeight, worldWidth = this.worldWidth, zoomFactorX = this.zoomFactorX, zoomFactorY = this.zoomFactorY, inverseZoomX = this.inverseZoomX, inverseZoomY = this.inverseZoomY };
        }

        /// <summary>
        /// Only offsets and sizes are compared; zoom factors and cached rectangles are ignored, and
        /// null or any other IWorldSection type gives false.
        /// </summary>
        public bool Equals(IWorldSection other)
        {
            WorldSectionImpl section = other as WorldSectionImpl;
            if (section == null)
            {
                return false;
            }
            if (!this.screenOffset.Equals(section.screenOffset))
            {
                return false;
            }
            if (this.screenWidth != section.screenWidth)
            {
                return false;
            }
            if (this.screenHeight != section.screenHeight)
            {
                return false;
            }
            if (!this.worldOffset.Equals(section.worldOffset))
            {
                return false;
            }
            if (this.worldHeight != section.worldHeight)
            {
                return false;
            }
            if (this.worldWidth != section.worldWidth)
            {
                return false;
            }
            return true;
        }

        public Point<int> ScreenOffset
        {
            get
            {
                return this.screenOffset;
            }
            set
            {
                if (!value.Equals(this.screenOffset))
                {
                    this.screenOffset = value;
                    this.SetScreenRectDirty();
                }
            }
        }

        public int ScreenWidth
        {
            get
            {
                return this.screenWidth;
            }
            set
            {
                if (value != this.screenWidth)
                {
                    // The zoom is recalculated before the event fires, so handlers already see the
                    // new factor.
                    this.screenWidth = value;
                    this.CalculateXZoom();
                    this.SetScreenRectDirty();
                }
            }
        }

        public int ScreenHeight
        {
            get
            {
                return this.screenHeight;
            }
            set
            {
                if (value != this.screenHeight)
                {
                    this.screenHeight = value;
                    this.CalculateYZoom();
                    this.SetScreenRectDirty();
                }
            }
        }

        public Rectangle<int> GetScreenRectangle()
        {
            // Null marks the cache as stale; until SetScreenRectDirty clears it again, every call
            // returns the same instance.
            if (this.screenRect == null)
            {
                this.screenRect = new Rectangle<int>(this.screenOffset.x, this.screenOffset.y, this.screenWidth, this.screenHeight);
            }
            return this.screenRect;
        }

        private void SetScreenRectDirty()
        {
            this.screenRect = null;
            if (this.ScreenRectChanged != null)
            {
                // Raised with null EventArgs, so handlers must not read the argument.
                this.ScreenRectChanged(this, null);
            }
        }

        public Rectangle<long> GetWorldRectangle()
        {
            if (this.worldRect == null)
            {
                this.worldRect = new Rectangle<long>(this.worldOffset.x, this.worldOffset.y, this.worldWidth, this.worldHeight);
            }
            return this.worldRect;
        }

        private void SetWorldRectDirty()
        {
            this.worldRect = null;
            if (this.WorldRectChanged != null)
            {
                this.WorldRectChanged(this, null);
            }
        }

        public Point<long> WorldOffset
        {
            get
            {
                return this.worldOffset;
            }
            set
            {
                if (!value.Equals(this.worldOffset))
                {
                    this.worldOffset = value;
                    this.SetWorldRectDirty();
                }
            }
        }

        public long WorldWidth
        {
            get
            {
                return this.worldWidth;
            }
            set
            {
                if (value != this.worldWidth)
                {
                    this.worldWidth = value;
                    this.CalculateXZoom();
                    this.SetWorldRectDirty();
                }
            }
        }

        public long WorldHeight
        {
            get
            {
                return this.worldHeight;
            }
            set
            {
                if (value != this.worldHeight)
                {
                    this.worldHeight = value;
                    this.CalculateYZoom();
                    this.SetWorldRectDirty();
                }
            }
        }

        public long XMin
        {
            get
            {
                return this.worldOffset.x;
            }
        }

        public long XMax
        {
            get
            {
                // Offset plus width; for example, offset -50 and width 100 give 50.
                return (this.worldOffset.x + this.worldWidth);
            }
        }

        public long YMin
        {
            get
            {
                return this.worldOffset.y;
            }
        }

        public long YMax
        {
            get
            {
                return (this.worldOffset.y + this.worldHeight);
            }
        }

        private void CalculateXZoom()
        {
            // A zero on either side would divide by zero or give a zero factor, so the factor
            // falls back to 1.0 and the inverse stays finite. For example, screen 800 and world
            // 200 give 2.0 and inverse 0.5.
            if ((this.worldWidth == 0L) || (this.screenWidth == 0))
            {
                this.zoomFactorX = 1.0;
            }
            else
            {
                this.zoomFactorX = ((double) this.screenWidth) / ((double) this.worldWidth);
            }
            this.inverseZoomX = 1.0 / this.zoomFactorX;
        }

        private void CalculateYZoom()
        {
            if ((this.worldHeight == 0L) || (this.screenHeight == 0))
            {
                this.zoomFactorY = 1.0;
            }
            else
            {
                this.zoomFactorY = ((double) this.screenHeight) / ((double) this.worldHeight);
            }
            this.inverseZoomY = 1.0 / this.zoomFactorY;
        }

        public event EventHandler ScreenRectChanged;

        public event EventHandler WorldRectChanged;

        public double ScreenPxToXCoord(int pixelPos)
        {
            // For a negative world offset, the pixel is moved one to the left before converting.
            // With screen offset 0 and inverse zoom 0.5, pixel 10 maps to 9 × 0.5 − 100 = −95.5
            // for world offset −100, but to 10 × 0.5 + 100 = 105 for offset 100.
            int num = (this.worldOffset.x < 0L) ? (pixelPos - 1) : pixelPos;
            return (((num - this.screenOffset.x) * this.inverseZoomX) + this.worldOffset.x);
        }

        public int XCoordToScreenPx(long x)
        {
            // The cast truncates toward zero: world x 150, world offset 100, zoom 2 and screen
            // offset 10 give 110, and a result of −0.5 becomes 0, not −1.
            return (int) (((x - this.worldOffset.x) * this.zoomFactorX) + this.screenOffset.x);
        }

        public double PixelWidth
        {
            // World units covered by one screen pixel, for example 0.5 when the zoom is 2.
            get
            {
                return this.inverseZoomX;
            }
        }
    }
}
