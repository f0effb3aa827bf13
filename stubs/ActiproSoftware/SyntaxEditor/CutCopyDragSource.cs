// Stand-in for ActiproSoftware.SyntaxEditor.CutCopyDragSource (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public enum CutCopyDragSource
    {
        Cut,
        Copy,
        DragDrop
    }
}
