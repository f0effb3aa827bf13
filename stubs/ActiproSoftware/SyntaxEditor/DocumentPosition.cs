// Stand-in for ActiproSoftware.SyntaxEditor.DocumentPosition (third-party ActiproSoftware SyntaxEditor): a 0-based line and character.
namespace ActiproSoftware.SyntaxEditor
{
    public struct DocumentPosition
    {
        public DocumentPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; private set; }

        public int Character { get; private set; }
    }
}
