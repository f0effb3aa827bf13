// Stand-in for ActiproSoftware.SyntaxEditor.IndentType (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public enum IndentType
    {
        None,
        Block,
        Smart
    }
}
