// Stand-in for ActiproSoftware.SyntaxEditor.EditorViewEventHandler (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public delegate void EditorViewEventHandler(object sender, EditorViewEventArgs e);
}
