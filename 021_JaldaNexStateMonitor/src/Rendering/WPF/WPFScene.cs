using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Rendering.WPF
{
    /// <summary>
    /// Basic Implementation of a StateMonitor IDrawingScene, which is simply a 
    /// rectangular area to paint onto.
    /// This class works with Windows Presentation Foundation (WPF) by relying
    /// on a WriteableBitmap for the draw queue and another Canvas for visual 
    /// elements.
    /// </summary>
    class WPFScene : IDrawingScene, IDisposable
    {
        #region Member Vars
        /// <summary>
        /// Interval in milliseconds between two purge runs
        /// </summary>
        private const int cPurgeIntervalMs = 1000;

        /// <summary>
        /// The parent Panel which is used to place this scene
        /// </summary>
        System.Windows.Controls.Panel parent;

        /// <summary>
        /// The Background Canvas. In WPF we use a Background and Foreground Canvas because
        /// the background canvas is always a Bitmap-Class and contains the draw queue
        /// and thus will be blown away when a new item is added to it! 
        /// The Foreground Canvas will contain selection, hover indicator and other visual 
        /// items and will be cleared when a new item is added to it!
        /// </summary>
        public BackgroundCanvasWithWritableBitmap background;

        /// <summary>
        /// The Foreground Canvas. For more details see description of <see cref="background"/>.
        /// </summary>
        public ForegroundCanvasWithVisuals foreground;

        /// <summary>
        /// The related world section descriptor
        /// </summary>
        WorldSectionImpl worldSection;

        /// <summary>
        /// The items which should not be removable from the scene
        /// </summary>
        Queue<IDrawableItem> staticItems;

        /// <summary>
        /// The items which can be removed from the scene when they are no longer visible
        /// </summary>
        Queue<IDrawableItem> removeableItems;

        /// <summary>
        /// Repaint Interval Guard
        /// </summary>
        IntervalGuard repaintIntervalGuard = new IntervalGuard(30);

        /// <summary>
        /// Purge Interval Guard
        /// </summary>
        IntervalGuard purgeIntervalGuard = new IntervalGuard(cPurgeIntervalMs);

        /// <summary>
        /// List of currently hit items, for external event callbacks and repaint optimizations
        /// </summary>
        HashSet<IDrawableItem> lastHitItems = new HashSet<IDrawableItem>();

        /// <summary>
        /// Flag to indicate if the scene has to be repainted in the next Repaint-Timer cycle
        /// </summary>
        bool needsRepaint;

        #endregion

        #region WPF Specific Message Flow
        /// <summary>
        /// Create a new Scene for WPF based Drawing Objects. It contains the necessary
        /// Canvas objects to draw on.
        /// </summary>
        /// <param name="worldSection">The world section description</param>
        /// <param name="parent">The parent Panel to use to put the canvas into</param>
        public WPFScene(IWorldSection worldSection, System.Windows.Controls.Panel parent)
        {
            // The cast gives null for any other IWorldSection type, and UpdateWorldSection
            // dereferences this field, so callers must pass a WorldSectionImpl.
            this.worldSection = worldSection as WorldSectionImpl;
            this.parent = parent;
            this.staticItems = new Queue<IDrawableItem>();
            this.removeableItems = new Queue<IDrawableItem>();

            background = new BackgroundCanvasWithWritableBitmap(this.worldSection);
            foreground = new ForegroundCanvasWithVisuals(this.worldSection);
            // These setters write to the canvases, so they must follow the canvas creation above.
            ShowForeground = true;
            ShowBackground = true;

            parent.Children.Add(background);
            parent.Children.Add(foreground);

            // Make sure the foreground canvas is always the upper most layer
            System.Windows.Controls.Panel.SetZIndex(foreground, 9999);

            // Events
            this.parent.MouseMove += foreground.OnMouseMove;
            this.foreground.ItemsHit += OnItemsHit;
        }

        /// <summary>
        /// Standard implementation for disposal to release unmanaged resources used by this instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected Dispose method which is required by the standard Dispose-Pattern
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached before the canvases are removed and the fields nulled; the
                // null checks make a second call do nothing.
                if (foreground != null)
                {
                    this.parent.MouseMove -= foreground.OnMouseMove;
                    foreground.ItemsHit -= OnItemsHit;
                    parent.Children.Remove(foreground);
                    foreground.Dispose();
                    foreground = null;
                }
                if (background != null)
                {
                    parent.Children.Remove(background);
                    background.Dispose();
                    background = null;
                }
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public IBackgroundCanvas Background
        {
            get { return background; }
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public IForegroundCanvas Foreground
        {
            get { return foreground; }
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public long ItemCount
        {
            get
            {
                return (staticItems.Count + removeableItems.Count);
            }
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public bool ShowForeground
        {
            get
            {
                return foreground.Visibility == System.Windows.Visibility.Visible;
            }

            set
            {
                // Hidden rather than Collapsed, so the canvas keeps its layout space while not
                // shown.
                foreground.Visibility = (value) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public bool ShowBackground
        {
            get
            {
                return background.Visibility == System.Windows.Visibility.Visible;
            }

            set
            {
                background.Visibility = (value) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Indicates how many items are visible on this scene, see <see cref="IDrawingScene.VisibleItems"/>
        /// </summary>
        public long VisibleItems
        {
            get;
            private set;
        }

        #endregion

        #region IDrawingScene Implementation

        /// <summary>
        /// Implementation of IDrawingScene interface - notify the scene about changed world
        /// section.
        /// </summary>
        /// <param name="newSection">See <see cref="IDrawingScene"/> for details.</param>
        public void UpdateWorldSection(IWorldSection newSection)
        {
            // An unchanged section leaves needsRepaint as it is, so OnPaint skips drawing unless
            // something else set it.
            if (worldSection.Equals(newSection))
            {
                return;
            }

            // Values are copied into the existing instance instead of replacing the reference, so
            // the object handed to both canvases in the constructor is the one that changes.
            worldSection.ScreenHeight = newSection.ScreenHeight;
            worldSection.ScreenWidth = newSection.ScreenWidth;
            worldSection.ScreenOffset = newSection.ScreenOffset;

            worldSection.WorldHeight = newSection.WorldHeight;
            worldSection.WorldWidth = newSection.WorldWidth;
            worldSection.WorldOffset = newSection.WorldOffset;

            // Only marks the scene; drawing waits for the next OnPaint.
            needsRepaint = true;
        }

        /// <summary>
        /// Helper method to compare old value with a new one and in case it has
        /// changed call a setter delegate.
        /// Convenience Method to check if sth has changed in property members
        /// and then call a rePaint. e.g. if Height has changed rePaint otherwise not
        /// </summary>
        /// <typeparam name="T">Any type which supports CompareTo()</typeparam>
        /// <param name="oldValue">Old Value</param>
        /// <param name="newValue">New Value</param>
        /// <param name="setter">Setter to call when value is new</param>
        void CheckAndSet<T>(T oldValue, T newValue, Action<T> setter) where T : IComparable
        {
            if (oldValue.CompareTo(newValue) == 0)
            {
                return;
            }
            setter(newValue);
            needsRepaint = true;
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public void SetDirty()
        {
            needsRepaint = true;
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(IDrawableItem item)
        {
            // The queue is chosen once from Removable at insertion; a later change of that
            // property does not move the item. Queue order is drawing order within each group.
            if (item.Removable)
            {
                removeableItems.Enqueue(item);
            }
            else
            {
                staticItems.Enqueue(item);
            }
            needsRepaint = true;
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public void Clear()
        {
            staticItems.Clear();
            removeableItems.Clear();
            // Only foreground visuals are cleared immediately; the background changes at the next
            // OnPaint.
            foreground.ClearVisuals();
            needsRepaint = true;
        }

        /// <summary>
        /// Implementation for the IDrawingScene Interface. Please see there for
        /// detailed information.
        /// </summary>
        public void OnPaint()
        {
            if (needsRepaint)
            {
                // Purge runs only when a repaint is pending and only after Repaint, so
                // VisibleItems still includes items that this purge then drops.
                Repaint();
                Purge();
                needsRepaint = false;
            }
        }

        /// <summary>
        /// Draw removable items if there exists one in the item list.
        /// <para>
        /// Leading items which are not visible are skipped. Once the first visible
        /// item is found, all following items are drawn. Use the DrawOnTop properties
        /// to also allow drop shadows or other effects. All items which want to be
        /// drawn on top are drawn in a second loop
        /// </para>
        /// </summary>
        /// <param name="visibleItemCounter">Counter for currently visible items</param>
        void DrawRemovables(ref long visibleItemCounter)
        {
            // True means no visible item has been met yet; it turns false at the first visible one
            // and stays false for the rest of the loop.
            bool oneItemDrawn = true;
            List<IDrawableItem> postponedItems = new List<IDrawableItem>();

            foreach (var item in removeableItems)
            {
                // While the flag is still true, leading items that are out of view are skipped and
                // subtracted from the counter. After the first visible item, every later item is
                // drawn and counted as visible without another check. Example: five items where
                // the first, second and fourth are hidden lower the counter by two, not three.
                if (oneItemDrawn)
                {
                    if (item.IsVisible(background))
                    {
                        oneItemDrawn = false;
                    }
                    else
                    {
                        visibleItemCounter--;
                        continue;
                    }
                }

                // The item indicates that it wants to be drawn on top
                if (item.DrawOnTop)
                {
                    postponedItems.Add(item);
                    continue;
                }

                item.Draw(background, foreground);
            }

            // Postponed items are drawn after all other removable items, in their queued order.
            // They are still drawn before the static items, which Repaint draws afterwards and
            // which can paint over them.
            foreach (var item in postponedItems)
            {
                item.Draw(background, foreground);
            }
        }

        /// <summary>
        /// Draw all visible items of the item list which never can be removed.
        /// Note: This function does not indicate by any means if the items is removeable
        /// or not. This instance relies on the plausibility of <see cref="IDrawableItem.Removable"/>!
        /// </summary>
        /// <param name="visibleItemCounter">Counter for currently visible items</param>
        void DrawStatics(ref long visibleItemCounter)
        {
            foreach (var item in staticItems)
            {
                // Every static item is checked on its own, unlike removable items after the first
                // visible one.
                if (!item.IsVisible(background))
                {
                    visibleItemCounter--;
                    continue;
                }
                item.Draw(background, foreground);
            }
        }

        /// <summary>
        /// Conduct the painting of the items to the canvas of this scene.
        /// The Foreground canvas is cleared at the start of the repaint.
        /// The items are painted to the Background canvas as this one contains the 
        /// volatile items of the Draw queue
        /// </summary>
        void Repaint()
        {
            // The counter starts at the total and both drawing helpers subtract every item they
            // skip. Example: 10 items with 3 skipped give VisibleItems = 7.
            long visibleItemCounter = this.ItemCount;

            // Both canvases are opened before any item draws, since each item receives both
            // canvases.
            background.BeginDrawing();
            foreground.BeginDrawing();
            // Removable items go first so static items are drawn over them.
            DrawRemovables(ref visibleItemCounter);
            DrawStatics(ref visibleItemCounter);
            background.EndDrawing();
            foreground.EndDrawing();

            VisibleItems = visibleItemCounter;
        }

        /// <summary>
        /// Check quarter of all removeable items if they are visible, if not
        /// remove them from the scene. Attention this drives the returned number
        /// of removed items of the statistics! The purged objects are never
        /// drawn anymore.
        /// </summary>
        /// <returns>The number of purged objects</returns>
        public long Purge()
        {
            // Returns 0 without touching the queue when the guard rejects the call, so frequent
            // repaints do not each pay for visibility checks.
            if (!purgeIntervalGuard.CheckTimeInterval())
            {
                return 0;
            }

            // Create a new list with the right size
            // The old list is blown away by the garbage collector
            int numberPurged = 0;
            Queue<IDrawableItem> normalized = new Queue<IDrawableItem>();

            // Integer division, so only the oldest quarter at the head of the queue is checked per
            // run. With 10 items 2 are checked; with fewer than 4 items none are.
            int toPurge = removeableItems.Count / 4;
            while (toPurge-- > 0)
            {
                IDrawableItem item = removeableItems.Dequeue();

                if (item.IsVisible(background))
                {
                    normalized.Enqueue(item);
                }
                else
                {
                    // Hidden items among the checked quarter are dropped from the queue and only
                    // counted; nothing else holds them, so they are never drawn again.
                    numberPurged++;
                }
            }

            // Add the unprocessed items
            foreach (var item in removeableItems)
            {
                normalized.Enqueue(item);
            }
            removeableItems = normalized;

            return numberPurged;
        }

        /// <summary>
        /// Eventhandler for <see cref="ForegroundCanvasWithVisuals.ItemsHit"/>
        /// <para>
        /// This function checks if the hit items have changed and only if this is the case
        /// calls <see cref="Repaint()"/>. The result is a highly optimized
        /// repaint.
        /// </para>
        /// </summary>
        /// <param name="e">The arg-object concerning this event</param>
        private void OnItemsHit(ForegroundCanvasWithVisuals.ItemHitEventArgs e)
        {
            if (!lastHitItems.SetEquals(e.hitItems))
            {
                // Calls Repaint directly, so this neither waits for OnPaint, clears needsRepaint
                // nor runs Purge.
                Repaint();
            }
            // The event's set is stored as the same reference and becomes the baseline for the
            // next comparison.
            lastHitItems = e.hitItems;
        }

        #endregion

        #region Debug and Helper Methods

        /// <summary>
        /// Debug helper which iterates over all items in the scene
        /// </summary>
        public void DumpItems()
        {
            foreach (var item in staticItems)
            {
            }

            foreach (var item in removeableItems)
            {
            }
        }
        #endregion
    }
}
