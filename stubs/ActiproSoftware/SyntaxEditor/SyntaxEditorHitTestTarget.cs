// Stand-in for ActiproSoftware.SyntaxEditor.SyntaxEditorHitTestTarget (third-party ActiproSoftware SyntaxEditor): the part of an editor a point is over.
namespace ActiproSoftware.SyntaxEditor
{
    public enum SyntaxEditorHitTestTarget
    {
        None,
        IndicatorMargin,
        LineNumberMargin,
        Text
    }
}
