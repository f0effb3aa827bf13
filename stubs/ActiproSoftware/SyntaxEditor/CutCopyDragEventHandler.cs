// Stand-in for ActiproSoftware.SyntaxEditor.CutCopyDragEventHandler (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public delegate void CutCopyDragEventHandler(object sender, CutCopyDragEventArgs e);
}
