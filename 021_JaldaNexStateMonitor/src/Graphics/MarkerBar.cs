using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Rendering;
using System.Drawing;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// This class paints the header bar above the markers.
    /// </summary>
    class MarkerBar : IDrawableItem, System.IDisposable
    {
        private const long SecondNS = 1000000000;
        #region Member Vars

        IDrawingScene mScene;
        StateMonitorComponent mComp;

        #endregion

        #region Public Members

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="component">The SM Component</param>
        public MarkerBar(StateMonitorComponent component)
        {
            mComp = component;
            // Matches the literal 21 used for the section height and the line in Draw; change them
            // together.
            Height = 21;
            
            // The scene gets its own deep copy so OnWorldSectionChanged can reshape it into a bar
            // without altering the layout manager's shared section.
            mScene = mComp.SceneFactory.CreateScene(mComp.LayoutManager.WorldSection.DeepCopy(), 999);

            // Must follow scene creation, since the handler uses mScene. ScrollbarWidthPx is still
            // 0 here, so this first width is not extended.
            OnWorldSectionChanged(this, null);

            mScene.Background.BackgroundColor = GraphicsLayoutManager.Colors.MarkerBarBackColor;
            mScene.Background.DefaultFillColor = Color.Black;
            mScene.Background.DefaultLineColor = GraphicsLayoutManager.Colors.MarkerBarForeColor;
            mScene.Foreground.DefaultTextColor = GraphicsLayoutManager.Colors.MarkerBarTextColor;
            // Removable is false, so the bar sits in the static queue and is never purged.
            mScene.AddItem(this);
            
            // Register Event-Handler to being able to act on
            // WorldSection changes
            mComp.LayoutManager.WorldSection.ScreenRectChanged += OnWorldSectionChanged;
            // Attached after the scene exists because the handler uses mScene.
            mComp.LayoutManager.WorldSection.WorldRectChanged +=
                OnWorldSectionChanged;

        }

        /// <summary>
        /// Required Implementation for the Dispose-Pattern in managed code. MarkerBar-Cleanup in this case
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detached before the scene is disposed and cleared, so no later event reaches a
                // null mScene.
                mComp.LayoutManager.WorldSection.ScreenRectChanged -= OnWorldSectionChanged;
                mComp.LayoutManager.WorldSection.WorldRectChanged -=
                    OnWorldSectionChanged;

                if (mScene != null)
                {
                    mScene.Dispose();
                    mScene = null;
                }
            }
        }

        /// <summary>
        /// Height of the marker bar in pixels.
        /// </summary>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// Width of vertical scrollbar in pixels.
        /// </summary>
        public int ScrollbarWidthPx
        {
            get;
            set;
        }

        /// <summary>
        /// Notify us of changed screen/world layout
        /// </summary>
        /// <param name="sender">The instance</param>
        /// <param name="e">Arguments supplied by event handler</param>
        private void OnWorldSectionChanged(object sender, System.EventArgs e)
        {
            IWorldSection newSection = mComp.LayoutManager.WorldSection.DeepCopy();
            // Use extended width
            newSection.ScreenWidth = newSection.ScreenWidth + ScrollbarWidthPx;
            newSection.WorldWidth = newSection.ScreenWidth;

            // Fixed at 21, matching the line drawn at y 21 in Draw; the Height property is not
            // read here.
            newSection.WorldHeight = 21;

            newSection.ScreenHeight = 21;
            // Keeps the horizontal screen offset and pins the bar to the top.
            newSection.ScreenOffset = new Rendering.Point<int>(newSection.ScreenOffset.x, 0);

            mScene.UpdateWorldSection(newSection);
            // UpdateWorldSection only sets a flag, so OnPaint is called to draw now; an unchanged
            // section draws nothing.
            Repaint();
        }
    
        public void Repaint()
	    {
            mScene.OnPaint();
	    }

        #endregion

        #region IDrawableItem Implementation

        /// <summary>
        /// Indicate the MarkerBar is always visible.
        /// </summary>
        /// <param name="canvas">Check if the item is inside this canvas</param>
        /// <returns>Always true</returns>
        public bool IsVisible(IDrawingCanvas canvas)
        {
            return true;
        }

        /// <summary>
        /// Paint geometry and text.
        /// </summary>
        /// <param name="background">The background Canvas to draw onto</param>
        /// <param name="foreground">The foreground Canvas to draw onto</param>
        public void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            IWorldSection targetWorldSection = background.WorldSection;

            long xMin = targetWorldSection.XMin;
            long xMax = targetWorldSection.XMax;
            background.DrawHorizontalLine(this, xMin, xMax, 21, 1);

            // Draw the title text
            foreground.DrawText(this, xMin + (long) (3*targetWorldSection.PixelWidth),
                targetWorldSection.WorldOffset.y + 4,
                Resources.Strings.STR_MARKERBAR_TITLE, 11, TextAlignment.Left);

           
        }

        public bool DrawOnTop
        {
            // Only DrawRemovables postpones by this flag; as a static item the bar is drawn in
            // DrawStatics order.
            get { return true; }
        }

        public bool UsePreCalculatedString
        {
            get { return false; }
        }

        public object StringTag
        {
            get;
            set;
        }

        public bool Removable
        {
            get { return false; }
        }

        public bool HasMouseOver
        {
            get;
            set;
        }
        public virtual bool HasForegroundGeometry
        {
            get { return true; }
        }

        public virtual bool UseHitTest
        {
            get { return false; }
        }

        #endregion
    }
}
