// Stand-in for ActiproSoftware.SyntaxEditor.SmartTag (third-party ActiproSoftware SyntaxEditor): smart tag settings; the stand-in shows none.
namespace ActiproSoftware.SyntaxEditor
{
    public class SmartTag
    {
        public bool ClearOnDocumentModification { get; set; }

        public bool MultipleSmartTagsEnabled { get; set; }
    }
}
