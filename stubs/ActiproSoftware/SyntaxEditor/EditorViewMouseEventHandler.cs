// Stand-in for ActiproSoftware.SyntaxEditor.EditorViewMouseEventHandler (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public delegate void EditorViewMouseEventHandler(object sender, EditorViewMouseEventArgs e);
}
