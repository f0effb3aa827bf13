// Stand-in for ActiproSoftware.SyntaxEditor.FindReplaceSearchType (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public enum FindReplaceSearchType
    {
        Normal,
        RegularExpression,
        Wildcard
    }
}
