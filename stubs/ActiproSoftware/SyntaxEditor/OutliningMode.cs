// Stand-in for ActiproSoftware.SyntaxEditor.OutliningMode (third-party ActiproSoftware SyntaxEditor).
namespace ActiproSoftware.SyntaxEditor
{
    public enum OutliningMode
    {
        None,
        Manual,
        Automatic
    }
}
