// Stand-in for ActiproSoftware.SyntaxEditor.OutliningManager (third-party ActiproSoftware SyntaxEditor): code folding settings; the stand-in never folds.
namespace ActiproSoftware.SyntaxEditor
{
    public class OutliningManager
    {
        public OutliningMode Mode { get; set; }
    }
}
