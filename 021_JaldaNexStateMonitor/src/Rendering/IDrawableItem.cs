/*
 * Declares an item held by a drawing scene. Draw receives both canvases, and IsVisible tests the
 * item against a canvas. Flags control hit testing, drawing on top, removal and foreground
 * geometry.
 */
namespace JaldaNex.StateMonitor.Rendering
{
    interface IDrawableItem
    {
        void Draw(IBackgroundCanvas background, IForegroundCanvas foreground);
        bool IsVisible(IDrawingCanvas canvas);
        bool HasMouseOver { get; set; }
        bool UseHitTest { get; }
        bool DrawOnTop { get; }
        bool UsePreCalculatedString { get; }
        object StringTag { get; set; }
        bool Removable { get; }
        bool HasForegroundGeometry { get; }
    }
}
