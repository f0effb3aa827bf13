// Stand-in for ActiproSoftware.SyntaxEditor.TextBufferReader (third-party ActiproSoftware SyntaxEditor): an ITextBufferReader over a string.
namespace ActiproSoftware.SyntaxEditor
{
    public class TextBufferReader : ITextBufferReader
    {
        private readonly string mText;

        public TextBufferReader(string text)
        {
            mText = text ?? "";
        }

        public int Offset { get; set; }

        public bool IsAtEnd
        {
            get { return Offset >= mText.Length; }
        }

        /// <summary>Returns the character at the offset and moves past it; '\0' at the end.</summary>
        public char Read()
        {
            if (Offset >= mText.Length)
                return '\0';
            return mText[Offset++];
        }

        /// <summary>Moves back one character and returns it.</summary>
        public char ReadReverse()
        {
            if (Offset <= 0)
                return '\0';
            return mText[--Offset];
        }
    }
}
