// Stand-in for ActiproSoftware.SyntaxEditor.QuickInfo (third-party ActiproSoftware SyntaxEditor): the tool tip settings of an editor.
namespace ActiproSoftware.SyntaxEditor
{
    public class QuickInfo
    {
        public int MaximumWidth { get; set; }
    }
}
