/*
 * Declares a disposable scene that holds drawable items with a background and a foreground canvas,
 * each of which can be shown or hidden. It accepts a new world section, can be marked dirty, and
 * paints through OnPaint.
 */
using System;

namespace JaldaNex.StateMonitor.Rendering
{
    interface IDrawingScene : IDisposable
    {
        IBackgroundCanvas Background { get; }
        IForegroundCanvas Foreground { get; }
        long ItemCount { get; }
        bool ShowForeground { get; set; }
        bool ShowBackground { get; set; }
        long VisibleItems { get; }
        void AddItem(IDrawableItem item);
        void Clear();
        void UpdateWorldSection(IWorldSection newSection);
        void OnPaint();
        void SetDirty();
        void DumpItems();
    }
}
