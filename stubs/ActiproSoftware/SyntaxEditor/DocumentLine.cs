// Stand-in for ActiproSoftware.SyntaxEditor.DocumentLine (third-party ActiproSoftware SyntaxEditor): one line of a document.
namespace ActiproSoftware.SyntaxEditor
{
    public class DocumentLine
    {
        internal DocumentLine(Document document, int index, int startOffset, int endOffset)
        {
            Document = document;
            Index = index;
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public Document Document { get; private set; }

        public int Index { get; private set; }

        public int StartOffset { get; private set; }

        /// <summary>The offset after the last character, before the line terminator.</summary>
        public int EndOffset { get; private set; }

        public int Length
        {
            get { return EndOffset - StartOffset; }
        }

        public string Text
        {
            get { return Document.GetSubstring(StartOffset, Length); }
        }
    }
}
