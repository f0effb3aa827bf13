// Stand-in for ActiproSoftware.SyntaxEditor.Token (third-party ActiproSoftware SyntaxEditor): the token a language produces.
namespace ActiproSoftware.SyntaxEditor
{
    public class Token : IToken
    {
        public Token(int startOffset, int length, int id, string highlightingStyleKey, bool isComment)
        {
            StartOffset = startOffset;
            Length = length;
            ID = id;
            HighlightingStyleKey = highlightingStyleKey;
            IsComment = isComment;
        }

        public int ID { get; private set; }

        public int StartOffset { get; private set; }

        public int Length { get; private set; }

        public int EndOffset
        {
            get { return StartOffset + Length; }
        }

        public TextRange TextRange
        {
            get { return new TextRange(StartOffset, EndOffset); }
        }

        public bool IsComment { get; private set; }

        public string HighlightingStyleKey { get; private set; }
    }
}
