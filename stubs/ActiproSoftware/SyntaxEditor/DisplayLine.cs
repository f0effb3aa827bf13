// Stand-in for ActiproSoftware.SyntaxEditor.DisplayLine (third-party ActiproSoftware SyntaxEditor): a line as shown; the stand-in neither folds nor wraps, so it is one document line.
namespace ActiproSoftware.SyntaxEditor
{
    public class DisplayLine
    {
        internal DisplayLine(DocumentLine documentLine)
        {
            DocumentLine = documentLine;
        }

        public DocumentLine DocumentLine { get; private set; }
    }
}
