/*
 * Keeps the drawable items of one layer and its own GdiCanvas, which serves as both its background
 * and foreground canvas. Paint receives the view's paint Graphics, lends it to the canvas only for
 * the duration of the call and removes it afterwards, so items draw only then. Repaint requests
 * and dirty marks are passed to the rendering factory, and Dispose removes the scene from that
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.StateMonitor.Rendering.Gdi
{
    /// <summary>
    /// A drawing layer of the view: keeps its items and draws them with GDI+ when the view paints.
    /// Repaints are requested from the view control the factory hands it.
    /// </summary>
    internal class GdiScene : IDrawingScene
    {
        private readonly List<IDrawableItem> mItems = new List<IDrawableItem>();
        private readonly GdiCanvas mCanvas;
        private readonly RenderingFactory mFactory;
        private long mVisibleItems;

        internal GdiScene(IWorldSection worldSection, int zOrder, RenderingFactory factory)
        {
            mCanvas = new GdiCanvas(worldSection as WorldSectionImpl);
            ZOrder = zOrder;
            mFactory = factory;
            // Both parts start visible, so a new scene draws its items.
            ShowBackground = true;
            ShowForeground = true;
        }

        /// <summary>
        /// Scenes with a higher order are drawn later (on top).
        /// </summary>
        internal int ZOrder { get; private set; }

        public IBackgroundCanvas Background { get { return mCanvas; } }

        public IForegroundCanvas Foreground { get { return mCanvas; } }

        public long ItemCount { get { return mItems.Count; } }

        public bool ShowForeground { get; set; }

        public bool ShowBackground { get; set; }

        public long VisibleItems { get { return mVisibleItems; } }

        public void AddItem(IDrawableItem item)
        {
            mItems.Add(item);
        }

        public void Clear()
        {
            mItems.Clear();
        }

        public void UpdateWorldSection(IWorldSection newSection)
        {
            mCanvas.UpdateWorldSection(newSection as WorldSectionImpl);
        }

        public void OnPaint()
        {
            mFactory.RequestRepaint();
        }

        public void SetDirty()
        {
            mFactory.RequestRepaint();
        }

        public void DumpItems()
        {
            foreach (IDrawableItem item in mItems)
                Console.WriteLine(item);
        }

        /// <summary>
        /// Draws the visible items, those drawn on top last.
        /// </summary>
        internal void Paint(System.Drawing.Graphics g)
        {
            // Drawing stops only when both flags are off; with either one set, all visible items
            // are drawn.
            if (!ShowBackground && !ShowForeground)
                return;
            mCanvas.Graphics = g;
            try
            {
                // The count is rebuilt on every paint from the items that pass the visibility
                // check.
                mVisibleItems = 0;
                // Two passes: first the items without DrawOnTop, then those with it, so on-top
                // items end up above the others.
                foreach (bool onTop in new bool[] { false, true })
                {
                    // Iterating a copy keeps the loop valid if an item's Draw adds items or clears
                    // the scene, which would otherwise throw while enumerating the list.
                    foreach (IDrawableItem item in mItems.ToArray())
                    {
                        if (item.DrawOnTop != onTop || !item.IsVisible(mCanvas))
                            continue;
                        mVisibleItems++;
                        item.Draw(mCanvas, mCanvas);
                    }
                }
            }
            finally
            {
                // Removed in finally, so later drawing calls outside a paint hit the canvas's null
                // checks even if an item throws.
                mCanvas.Graphics = null;
            }
        }

        public void Dispose()
        {
            mItems.Clear();
            // Besides dropping its items, the scene unregisters from the factory so it is no
            // longer painted.
            mFactory.Remove(this);
        }
    }
}
